/*
 * A Resco AdvancedList text cell that takes its background colour and text from an
 * instruction-state item, which the parent looks up for the cell's current data. DrawBackground
 * performs the lookup and caches the item in m_isi. GetText reads whatever item the last
 * DrawBackground cached and falls back to default text when none is cached.
 */
using System.Drawing;
using Resco.Controls.AdvancedList;
using sydaNia.MobileLib.BusinessObjects;

namespace sydaNia.MobileLib.RescoEx {

  public class InstructStateTextCell : TextCell {
    private readonly IInstructState m_parent;

    private InstructStateItem m_isi;

    /// <summary>
    /// Remembers the last converted hex string, so the colour is parsed again only when the string
    /// changes.
    /// </summary>
    private string m_curRGBHexColor;
    private Color m_Color;

    public bool DrawShortDescription { get; set; }

    public InstructStateTextCell(IInstructState aParent) {
      m_parent = aParent;
    }

    public InstructStateTextCell(IInstructState aParent, TextCell txtCell)
      : base(txtCell) {
      m_parent = aParent;
    }

    public InstructStateTextCell(InstructStateTextCell istatCell)
      : base(istatCell) {
      m_parent = istatCell.m_parent;
      m_Color = istatCell.m_Color;
      m_isi = istatCell.m_isi;
    }

    public override Cell Clone() {
      return new InstructStateTextCell(this);
    }

    protected override void DrawBackground(Graphics gr, Rectangle drawbounds) {
      try {
        if (m_parent != null) {
          // Any exception in the lookup or colour parsing falls through to the plain drawing
          // below, with no cached item, so the text also reverts to the default.
          m_isi = m_parent.I_GetInstructStateItem(CurrentData);
          // With no colour string the default background is drawn, but m_isi stays set, so the
          // text still comes from the item.
          if (m_isi.HexRGBColorString == null) {
            m_curRGBHexColor = null;
            m_Color = Color.Transparent;
            base.DrawBackground(gr, drawbounds);
            return;
          }
          if (m_curRGBHexColor != m_isi.HexRGBColorString) {
            m_curRGBHexColor = m_isi.HexRGBColorString;
            m_Color = Utility.GetColorfromHexRGB(m_isi.HexRGBColorString);
          }

          // A transparent colour fills nothing, and the base background is not drawn either.
          if (m_Color != Color.Transparent) {
            using (SolidBrush brush1 = new SolidBrush(m_Color)) {
              gr.FillRectangle((Brush)brush1, drawbounds);
            }
          }
          return;
        }
      } catch {

      }
      m_isi = null;
      base.DrawBackground(gr, drawbounds);
    }

    protected override string GetText(object data) {
      if (m_isi != null) {
        if (!DrawShortDescription) {
          // Long form gets a leading space, while the short form is returned as is.
          return " " + m_isi.Description;
        }
        return m_isi.ShortDescription;
      }
      return base.GetText(data);
    }
  }
}
