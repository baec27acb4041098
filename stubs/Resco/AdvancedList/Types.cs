// Stand-in for the enums, event arguments, delegates and helpers of Resco.Controls.AdvancedList
// (Resco AdvancedList library), written from the callers in this repo.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Resco.Controls.AdvancedList
{
    /// <summary>Where a cell puts its text or image. CenterLeft is MiddleLeft, Near is TopLeft.</summary>
    public enum Alignment { TopLeft, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomRight, CenterLeft, Near }

    /// <summary>Frame of a cell: Single and SingleLine a one-pixel box, Flat a grey box, RightSingle a line on the right.</summary>
    public enum BorderType { Flat, Single, SingleLine, RightSingle }

    /// <summary>Kind of tip shown for a pressed text cell; every kind shows the same plain tip here.</summary>
    public enum ToolTipType { Fixed, InfoTip, OneButtonMode, Flyby, ContentTip, If, FirstRow, Ellipsis, MemoText }

    /// <summary>One and FullRowSelect make a touched row active; None leaves rows unselected.</summary>
    public enum SelectionMode { One, None, FullRowSelect }

    /// <summary>Horizontal draws the line through the middle of the cell, Bottom along its lower edge.</summary>
    public enum SeparatorType { Horizontal, Bottom }

    public enum CellSourceType { Field }

    public enum ColorCategory { Background, Foreground }

    public enum FillDirection { Vertical, DiagonalRight }

    /// <summary>
    /// Two-part gradient: the first half of the area runs from the first to the second colour,
    /// the second half from the third to the fourth.
    /// </summary>
    public class GradientColor
    {
        private readonly Color[] m_colors;
        private readonly FillDirection m_direction;

        public GradientColor(Color start1, Color end1, Color start2, Color end2, FillDirection direction)
        {
            m_colors = new[] { start1, end1, start2, end2 };
            m_direction = direction;
        }

        internal void Fill(Graphics g, Rectangle r)
        {
            if (r.Width <= 0 || r.Height <= 0)
                return;
            float angle = m_direction == FillDirection.Vertical ? 90f : 45f;
            using (var brush = new LinearGradientBrush(r, m_colors[0], m_colors[3], angle))
            {
                var blend = new ColorBlend(4);
                blend.Colors = m_colors;
                blend.Positions = new[] { 0f, 0.5f, 0.5f, 1f };
                brush.InterpolationColors = blend;
                g.FillRectangle(brush, r);
            }
        }
    }

    /// <summary>Screen resolution, read once from the display.</summary>
    public class CellEventArgs : EventArgs
    {
        internal CellEventArgs(Row row, int rowIndex, Cell cell, int cellIndex)
        {
            DataRow = row;
            RowIndex = rowIndex;
            Cell = cell;
            CellIndex = cellIndex;
        }

        /// <summary>The row, or null when the point is not on a row.</summary>
        public Row DataRow { get; }
        /// <summary>Index in DataRows, or -1.</summary>
        public int RowIndex { get; }
        /// <summary>The cell of the row's current template, or null.</summary>
        public Cell Cell { get; }
        /// <summary>Index in the template's cells, or -1.</summary>
        public int CellIndex { get; }
    }

    public class RowEventArgs : EventArgs
    {
        internal RowEventArgs(Row row, int rowIndex)
        {
            DataRow = row;
            RowIndex = rowIndex;
        }

        public Row DataRow { get; }
        public int RowIndex { get; }
    }

    public class RowEnteredEventArgs : EventArgs
    {
        internal RowEnteredEventArgs(int rowIndex, Row row)
        {
            RowIndex = rowIndex;
            Row = row;
        }

        public int RowIndex { get; }
        public Row Row { get; }
    }

    public class CellEnteredEventArgs : EventArgs
    {
        internal CellEnteredEventArgs(Cell cell, Row row)
        {
            Cell = cell;
            Row = row;
        }

        public Cell Cell { get; }
        public Row Row { get; }
    }

    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public delegate void RowEventHandler(object sender, RowEventArgs e);
    public delegate void RowEnteredEventHandler(object sender, RowEnteredEventArgs e);
    public delegate void ButtonEventHandler(object sender, CellEventArgs e);
}
