/*
 * Wraps a native pen handle that GDIPlus.CreatePen builds from a dash style, a width and the color
 * converted by ColorTranslator.ToWin32. The handle is kept in hPen for drawing code in the same
 * assembly. Dispose frees it through GDIPlus.DeleteObject, and the finalizer calls Dispose so the
 * handle is released even if the caller never disposes.
 */
using System;
using System.Drawing;
using OpenNETCF.Drawing.Drawing2D;

namespace OpenNETCF.Drawing
{
    public class PenEx : IDisposable
    {
        /// <summary>
        /// Chains to the dash-style constructor, so the pen is solid and one unit wide.
        /// </summary>
        public PenEx(Color color) : this(color, DashStyle.Solid)
        {
        }
        /// <summary>
        /// Always solid; only the width is chosen here.
        /// </summary>
        public PenEx(Color color, Int32 width)
        {
            this.color    = color;
            this.penStyle = DashStyle.Solid;
            this.width    = width;
            this.hPen     = GDIPlus.CreatePen((int) this.penStyle, width, ColorTranslator.ToWin32(color));
        }
        public PenEx(Color color, DashStyle style)
        {
            this.color    = color;
            this.penStyle = style;
            this.width    = 1;
            this.hPen     = GDIPlus.CreatePen((int) style, this.width, ColorTranslator.ToWin32(color));
        }

        public Color Color
        {
            get
            {
                return this.color;
            }
            set
            {
                this.color = value;
            }
        }

        public DashStyle DashStyle
        {
            get
            {
                return this.penStyle;
            }
            set
            {
                this.penStyle = value;
            }
        }
        public Int32 Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }

        ~PenEx()
        {
            this.Dispose();
        }
        /// <summary>
        /// Suppressing finalization keeps the finalizer from deleting the same handle a second
        /// time.
        /// </summary>
        public void Dispose()
        {
            GDIPlus.DeleteObject(this.hPen);
            GC.SuppressFinalize(this);
        }

        #region Data members
        private Color color;
        private DashStyle penStyle;
        private Int32 width;
        /// <summary>
        /// Internal so other drawing code in this assembly can use the native handle.
        /// </summary>
        internal IntPtr hPen;
        #endregion
    }
}
