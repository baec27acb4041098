/*
 * Shows a Resco tooltip with the given text at a point. The tooltip is sized to the parent's
 * client width and kept inside the parent. Show measures the text, adds border, margin and title
 * height, shifts the point according to ShowLocation and clamps it to the parent. It then makes
 * the tooltip visible and captures the mouse. Without a parent, only Text is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.OutlookControls;

namespace sydaNia.MobileLib.Controls
{
    public class MyTooltip : Resco.Controls.OutlookControls.ToolTip
    {
        public void Show(System.Drawing.Point pt, string text)
        {
            base.Text = text;
            if (base.Parent != null)
            {
                // Pixel sizes are scaled by m_ScaleFactor. Example: at 192 DPI the factor is 2, so
                // the border is 8, the margin 4 and the frame 2 pixels, or 0 when BorderStyle is
                // None.
                var border = (int)Math.Ceiling(4f * m_ScaleFactor);
                var textMargin = (int)Math.Ceiling(2f * m_ScaleFactor);
                var borderWidth = (this.BorderStyle == BorderStyle.None ? 0 : (int)Math.Ceiling(1f * m_ScaleFactor));

                int maxWidth, maxTextWidth;

                maxWidth = base.Parent.ClientSize.Width;
                maxTextWidth = maxWidth - 2 * border - 2 * borderWidth;

                using (var g = base.CreateGraphics())
                {
                    Size ts = base.MeasureTextSize(g, this.Font, text, maxTextWidth, true);

                    // The width is never less than the available text width, so the tooltip spans
                    // the parent's full client width once the border and frame are added back.
                    ts.Width = Math.Max(maxTextWidth, ts.Width);

                    ts.Width += 2 * border + 2 * borderWidth;
                    ts.Height += (int)(2 * textMargin + 2 * borderWidth + (this.ShowTitle || this.MinimizeBox ? this.TitleHeight : 0));

                    this.Size = ts;

                    // East and West shift the point left by the tooltip's width, and South and
                    // West shift it up by its height. Other values keep pt as the top-left corner.
                    switch (this.ShowLocation)
                    {
                        case ShowLocation.East:
                            pt.X -= this.Width;
                            break;
                        case ShowLocation.South:
                            pt.Y -= this.Height;
                            break;
                        case ShowLocation.West:
                            pt.X -= this.Width;
                            pt.Y -= this.Height;
                            break;
                    }
                }

                // These lines pull the tooltip back inside the parent's right and bottom edges.
                // The checks below then clamp it to zero, so the left and top edges take
                // precedence when the tooltip is larger than the parent.
                if (pt.X + this.Width > base.Parent.Width) pt.X -= (pt.X + this.Width - base.Parent.Width);
                if (pt.Y + this.Height > base.Parent.Height) pt.Y -= (pt.Y + this.Height - base.Parent.Height);

                if (pt.X < 0) pt.X = 0;
                if (pt.Y < 0) pt.Y = 0;

                this.Location = pt;
                this.Visible = true;

                // If the parent's client width changed while the tooltip was being shown, Show
                // runs again so the size is recomputed for the new width.
                if (maxWidth != base.Parent.ClientSize.Width)
                {
                    this.Show(pt, text);
                }

                this.BringToFront();
                this.Capture = true;
            }
        }

        private static int m_ScaleFactor = Static.DpiX / 96;

    }
}
