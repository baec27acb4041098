// Stand-in for OpenNETCF.Drawing GraphicsEx, FontEx, GDIPlus and ColorTranslator: the GDI calls
// (device context with text/background colour, background mode and selected font; pens;
// ExtTextOut) are carried out with System.Drawing on the window's Graphics. GDI object handles
// (DCs, fonts, pens) are keys into a table of the managed objects.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace OpenNETCF.Drawing
{
    internal static class GdiObjects
    {
        private static readonly Dictionary<IntPtr, object> table = new Dictionary<IntPtr, object>();
        private static int next = 0x1000;

        internal static IntPtr Add(object obj)
        {
            lock (table)
            {
                IntPtr handle = new IntPtr(++next);
                table.Add(handle, obj);
                return handle;
            }
        }

        internal static T Get<T>(IntPtr handle) where T : class
        {
            lock (table)
            {
                object obj;
                return table.TryGetValue(handle, out obj) ? obj as T : null;
            }
        }

        internal static object Remove(IntPtr handle)
        {
            lock (table)
            {
                object obj;
                if (table.TryGetValue(handle, out obj))
                    table.Remove(handle);
                return obj;
            }
        }

        private static readonly Graphics measure = Graphics.FromImage(new Bitmap(1, 1));

        internal static SizeF Measure(string text, Font font)
        {
            lock (measure)
                return measure.MeasureString(text, font, PointF.Empty, Format);
        }

        // GDI places text at its top-left corner without extra padding.
        internal static readonly StringFormat Format = CreateFormat();

        private static StringFormat CreateFormat()
        {
            StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
            return format;
        }
    }

    /// <summary>State of an emulated device context.</summary>
    internal sealed class DeviceContext
    {
        internal IntPtr Hwnd;
        internal int TextColor = 0x000000;
        internal int BkColor = 0xFFFFFF;
        internal int BkMode = 2; // OPAQUE
        internal IntPtr Font;
        internal IntPtr Pen;
    }

    internal sealed class GdiPen
    {
        internal int Style;
        internal int Width;
        internal int Color;
    }

    public static class ColorTranslator
    {
        /// <summary>COLORREF: 0x00BBGGRR.</summary>
        public static int ToWin32(Color c)
        {
            return c.R | (c.G << 8) | (c.B << 16);
        }

        internal static Color FromWin32(int colorref)
        {
            return Color.FromArgb(colorref & 0xFF, (colorref >> 8) & 0xFF, (colorref >> 16) & 0xFF);
        }
    }

    public class FontEx : IDisposable
    {
        private Font font;
        private IntPtr hfont;

        public FontEx(string familyName, float emSize, FontStyle style)
        {
            font = new Font(familyName, emSize, style);
        }

        internal Font Font
        {
            get { return font; }
        }

        public IntPtr ToHfont()
        {
            if (hfont == IntPtr.Zero)
                hfont = GdiObjects.Add(font);
            return hfont;
        }

        public void Dispose()
        {
            if (hfont != IntPtr.Zero)
                GdiObjects.Remove(hfont);
            hfont = IntPtr.Zero;
            if (font != null)
                font.Dispose();
            font = null;
        }
    }

    public class GraphicsEx : IDisposable
    {
        private readonly IntPtr hwnd;
        private IntPtr hdc;

        private GraphicsEx(IntPtr hwnd)
        {
            this.hwnd = hwnd;
            hdc = GdiObjects.Add(new DeviceContext { Hwnd = hwnd });
        }

        public static GraphicsEx FromHwnd(IntPtr hwnd)
        {
            return new GraphicsEx(hwnd);
        }

        public IntPtr GetHdc()
        {
            return hdc;
        }

        public SizeF MeasureString(string text, FontEx font)
        {
            return GdiObjects.Measure(text, font.Font);
        }

        public void FillRectangle(int color, Rectangle rc)
        {
            FillRectangle(ColorTranslator.FromWin32(color), rc);
        }

        public void FillRectangle(Color color, Rectangle rc)
        {
            using (Graphics g = Graphics.FromHwnd(hwnd))
            using (SolidBrush brush = new SolidBrush(color))
                g.FillRectangle(brush, rc);
        }

        public void DrawRectangle(PenEx pen, Rectangle rc)
        {
            // A GDI rectangle covers left..right-1, top..bottom-1 including the outline.
            using (Graphics g = Graphics.FromHwnd(hwnd))
            using (Pen p = new Pen(pen.Color, pen.Width))
            {
                p.DashStyle = (System.Drawing.Drawing2D.DashStyle)(int)pen.DashStyle;
                p.Alignment = PenAlignment.Inset;
                g.DrawRectangle(p, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
            }
        }

        public void Dispose()
        {
            if (hdc != IntPtr.Zero)
                GdiObjects.Remove(hdc);
            hdc = IntPtr.Zero;
        }
    }

    public static class GDIPlus
    {
        public static int SetBkColor(IntPtr hdc, int crColor)
        {
            DeviceContext dc = GdiObjects.Get<DeviceContext>(hdc);
            if (dc == null)
                return -1; // CLR_INVALID
            int old = dc.BkColor;
            dc.BkColor = crColor;
            return old;
        }

        public static int SetTextColor(IntPtr hdc, int crColor)
        {
            DeviceContext dc = GdiObjects.Get<DeviceContext>(hdc);
            if (dc == null)
                return -1;
            int old = dc.TextColor;
            dc.TextColor = crColor;
            return old;
        }

        /// <summary>Mode 1 = TRANSPARENT, 2 = OPAQUE.</summary>
        public static int SetBkMode(IntPtr hdc, int iBkMode)
        {
            DeviceContext dc = GdiObjects.Get<DeviceContext>(hdc);
            if (dc == null)
                return 0;
            int old = dc.BkMode;
            dc.BkMode = iBkMode;
            return old;
        }

        public static IntPtr CreatePen(int fnPenStyle, int nWidth, int crColor)
        {
            return GdiObjects.Add(new GdiPen { Style = fnPenStyle, Width = nWidth, Color = crColor });
        }

        public static bool DeleteObject(IntPtr hObject)
        {
            return GdiObjects.Remove(hObject) != null;
        }

        /// <summary>Selects a font or pen into the DC; returns the one selected before.</summary>
        public static IntPtr SelectObject(IntPtr hdc, IntPtr hObject)
        {
            DeviceContext dc = GdiObjects.Get<DeviceContext>(hdc);
            if (dc == null)
                return IntPtr.Zero;
            IntPtr old;
            // Any handle that is not a pen in the table, even one that names no object at all, is
            // stored as the DC's font and the previous font is returned; GDI's SelectObject
            // returns NULL for a handle that is not a valid GDI object.
            if (GdiObjects.Get<GdiPen>(hObject) != null)
            {
                old = dc.Pen;
                dc.Pen = hObject;
            }
            else
            {
                old = dc.Font;
                dc.Font = hObject;
            }
            return old;
        }

        /// <summary>
        /// Draws the first cbCount characters with the DC's font and text colour, top-left at
        /// (x, y), on the background colour when the background mode is opaque.
        /// </summary>
        public static bool ExtTextOut(IntPtr hdc, int X, int Y, int fuOptions, IntPtr lprc, string lpString, int cbCount, IntPtr lpDx)
        {
            DeviceContext dc = GdiObjects.Get<DeviceContext>(hdc);
            if (dc == null || lpString == null)
                return false;
            // fuOptions, lprc and lpDx are ignored here, unlike GDI's ExtTextOut, which uses them
            // for an opaque or clipping rectangle and for per-character spacing; cbCount is
            // clamped to 0..length of the string.
            string text = lpString.Substring(0, Math.Min(Math.Max(cbCount, 0), lpString.Length));
            // A DC with no font selected, or whose font handle is no longer in the table, draws
            // with Control.DefaultFont, where GDI would use the DC's stock default font.
            Font font = GdiObjects.Get<Font>(dc.Font) ?? System.Windows.Forms.Control.DefaultFont;
            using (Graphics g = Graphics.FromHwnd(dc.Hwnd))
            {
                if (dc.BkMode == 2)
                {
                    SizeF size = GdiObjects.Measure(text, font);
                    using (SolidBrush back = new SolidBrush(ColorTranslator.FromWin32(dc.BkColor)))
                        g.FillRectangle(back, X, Y, size.Width, size.Height);
                }
                using (SolidBrush fore = new SolidBrush(ColorTranslator.FromWin32(dc.TextColor)))
                    g.DrawString(text, font, fore, X, Y, GdiObjects.Format);
            }
            return true;
        }
    }
}
