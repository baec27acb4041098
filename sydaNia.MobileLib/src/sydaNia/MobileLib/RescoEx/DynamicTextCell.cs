/*
 * A text cell whose background and text colors are chosen per row by an IDynamicCell parent.
 * DrawBackground asks the parent for the colors of the current data and row, stores them in fields
 * and fills the background unless it is Transparent. GetColor returns those stored colors and
 * replaces Transparent with the owning list's colors. If the parent's callback throws, the base
 * drawing and colors are used.
 */
using System;
using System.Drawing;
using Resco.Controls.AdvancedList;

namespace sydaNia.MobileLib.RescoEx
{
    public class DynamicTextCell : TextCell
    {
        /// <summary>
        /// Must not be null; the first two constructors throw ArgumentException, and the copy
        /// constructor shares the source's parent.
        /// </summary>
        private readonly IDynamicCell m_parent;

        private Color m_backColor;
        private Color m_foreColor;

        ////////////////////////

        public DynamicTextCell(IDynamicCell aParent)
        {
            if (aParent == null)
            {
                throw new ArgumentException("Argument darf nicht null sein!");
            }
            m_parent = aParent;
        }

        public DynamicTextCell(IDynamicCell aParent, TextCell txtCell)
            : base(txtCell)
		{
            if (aParent == null)
            {
                throw new ArgumentException("Argument darf nicht null sein!");
            }
            m_parent = aParent;
		}

        public DynamicTextCell(DynamicTextCell dynCell)
            : base(dynCell)
        {
            m_parent = dynCell.m_parent;
        }

        ////////////////////////

        public override Cell Clone()
        {
            // Cloning keeps the same parent, so cloned templates still ask it for colors.
            return new DynamicTextCell(this);
        }

        protected override void DrawBackground(System.Drawing.Graphics gr, System.Drawing.Rectangle drawbounds)
        {
            if (m_parent != null)
            {
                try
                {
                    m_parent.I_GetCellColors(this, CurrentData, CurrentRow, 
                                        out m_backColor, out m_foreColor);
                    if (m_backColor != Color.Transparent)
                    {
                        using (SolidBrush myBrush = new SolidBrush(m_backColor))
                        {
                            gr.FillRectangle(myBrush, drawbounds);
                        }
                    }
                    // Returning here skips the base background even when the color is Transparent,
                    // so nothing is filled for that row.
                    return;
                }
                catch (Exception)
                { }
            }
            base.DrawBackground(gr, drawbounds);
        }
        
        protected override Color GetColor(ColorCategory c)
        {
            try
            {
                switch (c)
                {
                    case ColorCategory.Background:
                        // A Transparent color is replaced by the owner's color and kept in the
                        // field until the next DrawBackground overwrites it; an exception here,
                        // for example with no Owner, falls through to the base color.
                        if (m_backColor == Color.Transparent) { m_backColor = Owner.BackColor; }
                        return m_backColor;

                    case ColorCategory.Foreground:
                        if (m_foreColor == Color.Transparent) { m_foreColor = Owner.ForeColor; }
                        return m_foreColor;
                }
            }
            catch
            { }
            
            // Other color categories, and any failure above, use the base cell's colors.
            return base.GetColor(c);
        }
    }
}
