/*
 * Shows a PopupMenuList next to a rectangle, with a drop shadow drawn on the right edge and on
 * either the bottom or top edge, depending on PopupStyle. The constructor builds the list, wires
 * its events and adds this control to the parent, hidden. SetDataSource fills the list, and Popup
 * places, shows and captures it. A tap outside the list hides the menu. Choosing a row hides the
 * menu and then raises MenuClick with that row's ID and Description.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Resco.Controls.AdvancedList;

using sydaNia.MobileLib.AlphaDrawing;

namespace sydaNia.MobileLib.Controls
{
    public class PopupMenu : UserControl
    {
        public enum PopupStyle
        {
            TopDown,
            BottomUp
        }

        public class MenuItem
        {
            public int ID { get; set; }
            public string Description { get; set; }
            public int Image { get; set; }

            public override string ToString()
            {
                return Description;
            }
        }

        public class ClickEventArgs : EventArgs
        {
            public ClickEventArgs(Object aID, string aDesc)
            {
                ID = aID;
                Description = aDesc;
            }

            public Object ID { get; private set; }
            public string Description { get; private set; }
        }

        public event Action<Object, ClickEventArgs> MenuClick;
        public event Action<bool> VisibleChanged;

        /// <summary>
        /// Shadow width in pixels. The constructor multiplies it by the scale factor truncated to
        /// an integer, so 4 becomes 8 at 2.0 and stays 4 at 1.5.
        /// </summary>
        private int SHADOW_SIZE = 4;

        public PopupMenuList m_list;
        private float m_scaleFactor;
        private PopupStyle m_style;

        private Color[] ColorSteps;

        /// <summary>
        /// Hides Control.Visible so that VisibleChanged fires only when the value actually changes.
        /// Setting base.Visible directly, as the constructor does, raises nothing.
        /// </summary>
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                if (base.Visible != value)
                {
                    base.Visible = value;
                    if (VisibleChanged != null)
                    {
                        VisibleChanged(value);
                    }
                }
            }
        }

        public PopupMenu(Control parent, PopupStyle aSytle, ImageList imgList, ImageList selImgList, int aMenuWidth, float scaleFactor)
        {
            this.m_style = aSytle;

            this.m_scaleFactor = scaleFactor;

            int tempOriginal = SHADOW_SIZE;

            this.SHADOW_SIZE *= (int)scaleFactor;

            m_list = new PopupMenuList(this, imgList, selImgList, aMenuWidth, scaleFactor);

            // TopDown keeps the list at the top, so the shadow lies below it. BottomUp moves the
            // list down to leave room for the shadow strip above it.
            if (m_style == PopupStyle.TopDown)
            {
                m_list.Location = new Point(0, 0);
            }
            else
            {
                m_list.Location = new Point(0, tempOriginal);
            }

            m_list.Visible = false;
            m_list.MouseDown += new MouseEventHandler(List_MouseDown);
            m_list.RowEntered += new RowEnteredEventHandler(List_RowEntered);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;

            // The control is added to the parent and hidden here, so Popup only has to position
            // and show it.
            parent.Controls.Add(this);
            base.Visible = false;
        }
        public void Popup(Rectangle aRect)
        {
            CalculateLocation(aRect);

            m_list.ActiveRowIndex = -1;
            m_list.Show();
            m_list.Focus();

            this.BringToFront();
            Visible = true;

            // Mouse capture lets taps outside the list reach List_MouseDown, which closes the
            // menu.
            m_list.Capture = true;
        }

        /// <summary>
        /// Opens below rc if it fits on the form, else above it, else pins the list to the bottom of
        /// the form. Example: on a 320 px form a 100 px list under a rect with Bottom 250 goes
        /// above it, at Top - 100.
        /// </summary>
        private void CalculateLocation(Rectangle rc)
        {
            int listHeight = m_list.Height;
            // The form fills the device's screen; rc is in the form's coordinates.
            int maxHeight = Parent.ClientSize.Height;
            if (rc.Bottom + listHeight > maxHeight)
            {
                if (rc.Top - listHeight < 0)
                {
                    rc.Y = maxHeight - listHeight;
                }
                else
                {
                    rc.Y -= listHeight;
                }
            }
            else
            {
                rc.Y = rc.Bottom;
            }

            if (m_style == PopupStyle.TopDown)
            {
                this.Top = rc.Y;
            }
            else
            {
                // In BottomUp, the control is raised by SHADOW_SIZE to make room for the shadow
                // strip above the list.
                this.Top = rc.Y - SHADOW_SIZE;
            }

            this.Left = rc.Left;

            // The control's size is the list's size plus the shadow strip on the right and on the
            // bottom or top.
            this.Width = m_list.Width + SHADOW_SIZE;
            this.Height = listHeight + SHADOW_SIZE;
        }

        public void SetDataSource(object dataSource)
        {
            m_list.SetDataSource(dataSource);
        }

        private void List_MouseDown(object sender, MouseEventArgs e)
        {
            // e is in the list's own coordinates. A point outside its client area releases
            // capture, clears the active row and hides the menu without raising MenuClick.
            if (!m_list.ClientRectangle.Contains(e.X, e.Y))
            {
                m_list.Capture = false;
                m_list.ActiveRowIndex = -1;
                Visible = false;
            }
        }

        private void List_RowEntered(object sender, RowEnteredEventArgs e)
        {
            // Negative row indexes are ignored. The menu is hidden and pending messages are
            // processed before MenuClick is raised, so the handler runs with the menu already off
            // the screen. The row must have ID and Description columns; a Description that is not
            // a string arrives as null.
            if (e.RowIndex >= 0)
            {
                m_list.Capture = false;
                this.Update();
                Visible = false;

                Application.DoEvents();

                if (MenuClick != null)
                {
                    MenuClick(this, new ClickEventArgs(e.Row["ID"], e.Row["Description"] as string));
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            MakeColorSteps();
            PaintShadow(e.Graphics, ClientRectangle, ColorSteps);
        }

        /// <summary>
        /// Left empty so that no background is painted; OnPaint draws only the shadow.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Builds the shadow colors once, on the first paint: eight steps when the scale factor is
        /// above 1, otherwise four. Each step colors one line of the shadow, from the outer edge
        /// inward.
        /// </summary>
        private void MakeColorSteps()
        {
            if (ColorSteps == null)
            {
                if (m_scaleFactor > 1)
                {
                    ColorSteps = new Color[] { Color.FromArgb(0x18000000), 
                                           Color.FromArgb(0x30000000), 
                                           Color.FromArgb(0x48000000), 
                                           Color.FromArgb(0x60000000), 
                                           Color.FromArgb(0x78000000), 
                                           Color.FromArgb(unchecked((int)0x90000001)), 
                                           Color.FromArgb(unchecked((int)0xA8000001)), 
                                           Color.FromArgb(unchecked((int)0xC0000000)) };
                }
                else
                {
                    ColorSteps = new Color[] { Color.FromArgb(0x30000000), 
                                           Color.FromArgb(0x60000000), 
                                            Color.FromArgb(unchecked((int)0x80000000)), 
                                            Color.FromArgb(unchecked((int)0xC0000000)) };
                }
            }
        }

        /// <summary>
        /// Draws one-pixel lines along the right edge and along the bottom edge (TopDown) or the
        /// top edge (BottomUp), one pair per color. Line i lies i pixels in from the edge and is
        /// shorter, so the corner steps diagonally. Example: with four colors on a 104 by 54
        /// control, TopDown puts the bottom lines at y 53 down to 50 and the right lines at x 103
        /// down to 100.
        /// </summary>
        private void PaintShadow(Graphics g, Rectangle r, params Color[] c)
        {
            int count = c.Length;
            int width = r.Width - count;
            int height = r.Height - count;

            for (int i = 0; i < count; ++i)
            {
                if (m_style == PopupStyle.TopDown)
                {
                    g.BlendRect(new Rectangle(r.X, r.Height - 1 - i, width + count - (i == 0 ? 1 : i), 1), c[i]);
                    g.BlendRect(new Rectangle(r.X + r.Width - 1 - i, r.Y, 1, height + count - i - 1), c[i]);
                }
                else
                {
                    g.BlendRect(new Rectangle(r.X, r.Y + i, width + count - (i == 0 ? 1 : i), 1), c[i]);
                    g.BlendRect(new Rectangle(r.X + r.Width - 1 - i, r.Y + i + 1, 1, height + count - i - 1), c[i]);
                }
            }
        }

    }
}
