// Stand-in for Resco.Controls.OutlookControls.InkBox and ContentsChangedEventArgs (Resco
// OutlookControls library), written from the callers in this repo: a drawing surface that
// records pen strokes from the mouse and saves/loads its picture as a bitmap file.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Resco.Controls.OutlookControls
{
    public class ContentsChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A canvas of ImageSize (scrollable when larger than the control). Each press-drag-release
    /// adds one stroke to Lines (in canvas coordinates), drawn in ForeColor with PenWidth, and
    /// raises ContentsChanged. A loaded picture lies under the strokes; Save writes both.
    /// </summary>
    public class InkBox : Control
    {
        public delegate void ContentsChangedEventHandler(object sender, ContentsChangedEventArgs args);

        /// <summary>File format for Save/Load; None on Load takes whatever the file holds.</summary>
        public enum BitmapType
        {
            None,
            Bmp
        }

        private readonly List<Point[]> m_lines = new List<Point[]>();
        private List<Point> m_stroke;
        private Bitmap m_picture;
        private Size m_imageSize;
        private int m_penWidth = 1;
        private BorderStyle m_borderStyle;
        private GradientColor m_gradientBackColor;
        private readonly HScrollBar m_hScroll = new HScrollBar { Visible = false };
        private readonly VScrollBar m_vScroll = new VScrollBar { Visible = false };

        public event ContentsChangedEventHandler ContentsChanged;

        public InkBox()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Window;
            m_hScroll.ValueChanged += (s, e) => Invalidate();
            m_vScroll.ValueChanged += (s, e) => Invalidate();
            Controls.Add(m_hScroll);
            Controls.Add(m_vScroll);
        }

        #region Properties

        /// <summary>The strokes, oldest first; removing one and calling Refresh undoes it.</summary>
        public List<Point[]> Lines
        {
            get { return m_lines; }
        }

        /// <summary>No strokes and no loaded picture.</summary>
        public bool IsEmpty
        {
            get { return m_lines.Count == 0 && m_picture == null; }
        }

        public int PenWidth
        {
            get { return m_penWidth; }
            set { m_penWidth = Math.Max(1, value); Invalidate(); }
        }

        public BorderStyle BorderStyle
        {
            get { return m_borderStyle; }
            set { m_borderStyle = value; LayoutScrollBars(); Invalidate(); }
        }

        public GradientColor GradientBackColor
        {
            get { return m_gradientBackColor; }
            set { m_gradientBackColor = value; Invalidate(); }
        }

        /// <summary>Size of the canvas (the control's size while unset).</summary>
        public Size ImageSize
        {
            get { return m_imageSize.IsEmpty ? ClientSize : m_imageSize; }
            set { m_imageSize = value; LayoutScrollBars(); Invalidate(); }
        }

        public int ScrollBarWidth
        {
            get { return m_vScroll.Width; }
            set { m_vScroll.Width = value; LayoutScrollBars(); }
        }

        public int ScrollBarHeight
        {
            get { return m_hScroll.Height; }
            set { m_hScroll.Height = value; LayoutScrollBars(); }
        }

        #endregion

        #region Public methods

        /// <summary>Removes all strokes and the loaded picture.</summary>
        public void Clear()
        {
            m_lines.Clear();
            m_stroke = null;
            SetPicture(null);
            Invalidate();
            OnContentsChanged();
        }

        /// <summary>Writes the canvas (background, picture, strokes) as a bitmap file.</summary>
        public void Save(string fileName, BitmapType type)
        {
            Size size = ImageSize;
            using (var bitmap = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    DrawCanvas(g, new Rectangle(Point.Empty, size), Point.Empty);
                bitmap.Save(fileName, type == BitmapType.Bmp ? ImageFormat.Bmp : ImageFormat.Png);
            }
        }

        /// <summary>Loads a picture file under the strokes; <paramref name="keepLines"/> false drops the current strokes.</summary>
        public void Load(string fileName, BitmapType type, bool keepLines)
        {
            Bitmap picture;
            using (var stream = new MemoryStream(File.ReadAllBytes(fileName)))
            using (var image = Image.FromStream(stream))
                picture = new Bitmap(image);
            if (!keepLines)
                m_lines.Clear();
            SetPicture(picture);
            Invalidate();
        }

        #endregion

        private void OnContentsChanged()
        {
            if (ContentsChanged != null)
                ContentsChanged(this, new ContentsChangedEventArgs());
        }

        private void SetPicture(Bitmap picture)
        {
            if (m_picture != null)
                m_picture.Dispose();
            m_picture = picture;
        }

        #region Layout and painting

        private Rectangle InnerRect
        {
            get
            {
                Rectangle rc = ClientRectangle;
                int b = m_borderStyle == BorderStyle.None ? 0 : m_borderStyle == BorderStyle.FixedSingle ? 1 : 2;
                rc.Inflate(-b, -b);
                return rc;
            }
        }

        /// <summary>Canvas area visible in the control (client coordinates).</summary>
        private Rectangle ViewRect
        {
            get
            {
                Rectangle rc = InnerRect;
                if (m_vScroll.Visible) rc.Width -= m_vScroll.Width;
                if (m_hScroll.Visible) rc.Height -= m_hScroll.Height;
                return rc;
            }
        }

        private Point Offset
        {
            get { return new Point(m_hScroll.Visible ? m_hScroll.Value : 0, m_vScroll.Visible ? m_vScroll.Value : 0); }
        }

        private void LayoutScrollBars()
        {
            // Scroll bars appear only when the canvas is larger than the control (the border may
            // clip a pixel of an ImageSize equal to the control's size).
            Rectangle inner = InnerRect;
            Size canvas = ImageSize, client = ClientSize;
            bool h = canvas.Width > client.Width;
            bool v = canvas.Height > client.Height - (h ? m_hScroll.Height : 0);
            h = canvas.Width > client.Width - (v ? m_vScroll.Width : 0);
            m_hScroll.Visible = h;
            m_vScroll.Visible = v;
            Rectangle view = ViewRect;
            if (h)
            {
                m_hScroll.Bounds = new Rectangle(inner.X, inner.Bottom - m_hScroll.Height, view.Width, m_hScroll.Height);
                m_hScroll.Maximum = canvas.Width - 1;
                m_hScroll.LargeChange = Math.Max(1, view.Width);
            }
            if (v)
            {
                m_vScroll.Bounds = new Rectangle(inner.Right - m_vScroll.Width, inner.Y, m_vScroll.Width, view.Height);
                m_vScroll.Maximum = canvas.Height - 1;
                m_vScroll.LargeChange = Math.Max(1, view.Height);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutScrollBars();
        }

        /// <summary>Draws the canvas with its origin at <paramref name="origin"/>, clipped to <paramref name="area"/>.</summary>
        private void DrawCanvas(Graphics g, Rectangle area, Point origin)
        {
            Size size = ImageSize;
            var canvas = new Rectangle(origin, size);
            using (var back = new SolidBrush(BackColor))
                g.FillRectangle(back, area);
            if (m_gradientBackColor != null)
                m_gradientBackColor.Fill(g, Rectangle.Intersect(area, canvas));
            if (m_picture != null)
                g.DrawImage(m_picture, origin.X, origin.Y, m_picture.Width, m_picture.Height);

            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (var pen = new Pen(ForeColor, m_penWidth) { StartCap = LineCap.Round, EndCap = LineCap.Round, LineJoin = LineJoin.Round })
            {
                foreach (Point[] line in m_lines)
                    DrawStroke(g, pen, line, origin);
                if (m_stroke != null)
                    DrawStroke(g, pen, m_stroke.ToArray(), origin);
            }
            g.SmoothingMode = SmoothingMode.Default;
        }

        private static void DrawStroke(Graphics g, Pen pen, Point[] points, Point origin)
        {
            if (points.Length == 0)
                return;
            var moved = new Point[points.Length];
            for (int i = 0; i < points.Length; i++)
                moved[i] = new Point(points[i].X + origin.X, points[i].Y + origin.Y);
            if (moved.Length == 1)
            {
                float r = pen.Width / 2f;
                using (var dot = new SolidBrush(pen.Color))
                    g.FillEllipse(dot, moved[0].X - r, moved[0].Y - r, pen.Width, pen.Width);
            }
            else
            {
                g.DrawLines(pen, moved);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle view = ViewRect;
            Point offset = Offset;
            Region clip = g.Clip;
            g.SetClip(view);
            DrawCanvas(g, view, new Point(view.X - offset.X, view.Y - offset.Y));
            g.Clip = clip;
            if (m_borderStyle == BorderStyle.FixedSingle)
                g.DrawRectangle(SystemPens.WindowFrame, 0, 0, Width - 1, Height - 1);
            else if (m_borderStyle == BorderStyle.Fixed3D)
                ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken);
        }

        #endregion

        #region Pen input

        private Point ToCanvas(Point client)
        {
            Rectangle view = ViewRect;
            Point offset = Offset;
            Size size = ImageSize;
            int x = Math.Max(0, Math.Min(size.Width - 1, client.X - view.X + offset.X));
            int y = Math.Max(0, Math.Min(size.Height - 1, client.Y - view.Y + offset.Y));
            return new Point(x, y);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || !ViewRect.Contains(e.Location))
                return;
            m_stroke = new List<Point> { ToCanvas(e.Location) };
            Capture = true;
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_stroke == null)
                return;
            Point p = ToCanvas(e.Location);
            if (p != m_stroke[m_stroke.Count - 1])
            {
                m_stroke.Add(p);
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_stroke == null)
                return;
            m_lines.Add(m_stroke.ToArray());
            m_stroke = null;
            Capture = false;
            Invalidate();
            OnContentsChanged();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                SetPicture(null);
            base.Dispose(disposing);
        }
    }
}
