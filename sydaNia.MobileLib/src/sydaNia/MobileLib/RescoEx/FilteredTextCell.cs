namespace sydaNia.MobileLib.RescoEx
{
	using System.Drawing;
	using System.Drawing.Text;

	using Resco.Controls.AdvancedList;
	using System;

	/// <summary>
	/// Bietet die Möglichkeit innerhalb einer AdvancedList-Zelle nach einem beliebigen
	/// Such-Muster zu suchen. Findet das Muster an einer beliebigen Stelle wird dieses markiert.
	/// Das Verhalten bzw. die Formattierung der markierten Stelle kann nach belieben angepasst werden.
	/// Dieser Vorgang hat keinew Auswirkung auf die ursprüngliche Datentabelle.
	/// </summary>
	public class FilteredTextCell : TextCell
	{
		/// <summary>
		/// Supplies the current search text. It is queried on every draw rather than stored once.
		/// </summary>
		private readonly IFilter m_parent;
		private string m_filterText;

		public FilteredTextCell(IFilter aParent)
		{
			m_parent = aParent;
		}

		public FilteredTextCell(IFilter aParent, TextCell txtCell) : base(txtCell)
		{
			m_parent = aParent;
		}

		public FilteredTextCell(FilteredTextCell ftxtCell) : base(ftxtCell)
		{
			this.m_parent = ftxtCell.m_parent;
			this.m_filterText = ftxtCell.m_filterText;
		}


		public override Cell Clone()
		{
			return new FilteredTextCell(this);
		}


		protected override void DrawTextLine(Graphics gr, string line, Font font, Brush brush, int x, int y, int width, int height, int textIndex)
		{
			if (m_parent == null) 
			{
				// Standard Ausgabe	
				gr.DrawString(line, font, brush, x, y);
				return;
			}

			// Fetched on every line draw, so a changed filter shows on the next repaint without
			// rebuilding cells.
			m_filterText = m_parent.GetFilterText();

			if (m_filterText == "") 
			{
				// Standard Ausgabe	
				gr.DrawString(line, font, brush, x , y);
				return;
			} 
			
			DrawFilteredString(gr, line, font, brush, x, y, width, height, textIndex);
		}


		private void DrawFilteredString(Graphics gr, string line, Font font, Brush brush, int x, int y, int width, int height, int textIndex)
		{
			// Only the first match in the line is highlighted.
			int pos = StringContains(m_filterText, line);

			// String wurde nicht gefunden
			if (pos < 0) 
			{
				gr.DrawString(line, font, brush, x, y);
				return;
			}

			string prefix;
			if (pos == 0) 
			{
				prefix = "";
			} 
			else 
			{
				prefix = line.Substring(0, pos);     
			}

			// The match always has the filter's length, because StringContains compares substrings
			// of that length.
			string part = line.Substring(pos, m_filterText.Length);  
			string postfix = line.Substring(prefix.Length + part.Length, (line.Length - prefix.Length - part.Length) );

			// zeige String mit normaler Formattierung
			if (prefix != "")
			{
				gr.DrawString(prefix, font, brush, x, y);
			}

			SizeF sPrefix;
			SizeF sPart;

			//hole größen der gezeichneten Strings
			sPrefix = gr.MeasureString(prefix, font);
			sPart =  gr.MeasureString(part, font);

			// male hoghlighting-Strings
			if (CurrentRow.Selected) // wenn zeile markiert
			{
				// In selected rows the highlight colours are swapped relative to unselected rows.
				gr.FillRectangle(new SolidBrush(SelectedForeColor), x + (int) sPrefix.Width, y, (int) sPart.Width + 2 , (int) sPart.Height);
				// The +1 offset and +2 width give one pixel of padding on each side. The postfix
				// is shifted by 3 to clear it.
				gr.DrawString(part, font, new SolidBrush(SelectedBackColor), (x + 1) + sPrefix.Width, y);
			} 
			else 
			{
				gr.FillRectangle(new SolidBrush(SelectedBackColor), x + (int) sPrefix.Width, y, (int) sPart.Width + 2 , (int) sPart.Height);
				gr.DrawString(part, font, new SolidBrush(SelectedForeColor), (x + 1) + sPrefix.Width, y);
			}

			// hole größen der gezeichneten Strings
			sPrefix = gr.MeasureString(prefix + part, font);

			
			if (postfix != "") 
			{
				// zeige String mit normaler Formattierung
				gr.DrawString(postfix, font, brush, x + sPrefix.Width + 3, y);
			}
		}

		private int GetPositionReg(string line)
		{
			int pos = StringContains(m_filterText, line);
			return pos;
		}

		private static int StringContains(string aSearchText, string aText)
		{
			// Case-insensitive and culture-invariant, returning the first index; "ab" in "xAbab"
			// gives 1. Text shorter than the search text gives -1 without looping.
			for (int i = 0; i <= (aText.Length - aSearchText.Length); i++)
			{
				if (aText.Substring(i, aSearchText.Length).Equals(aSearchText, StringComparison.InvariantCultureIgnoreCase))
				{
					return i;
				}
			}
			return -1;
		}
	}
}
