using System.Drawing;

namespace sydaNia.MobileLib
{
    /// <summary>
    /// Result of Utility.WrapText: the lines as slices of the wrapped text, the font, the height
    /// of one line and the size of the whole block.
    /// </summary>
    public class WrapTextData
    {
        public WrapTextData(DrawLineData[] aLines, Font aFont, int aLineHeight, int aWidth)
        {
            Lines = aLines;
            Font = aFont;
            LineHeight = aLineHeight;
            Width = aWidth;
        }

        public DrawLineData[] Lines { get; private set; }

        public Font Font { get; private set; }

        public int LineHeight { get; private set; }

        /// <summary>Width of the widest line.</summary>
        public int Width { get; private set; }

        public int Height
        {
            get { return Lines.Length * LineHeight; }
        }
    }
}
