/*
 * A list control used as a popup menu. The constructors build two row templates, a regular one and
 * a highlighted selected one, each with an optional icon cell bound to the "Image" field and a
 * text cell bound to "Description". They style the control, keep it hidden and add it to the
 * parent. Mouse down and mouse move make the row under the pointer the active one, so the
 * highlight follows the pointer. SetDataSource binds the data, then sizes the control to its rows
 * or to a scaled maximum height with a scrollbar.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Resco.Controls;
using Resco.Controls.AdvancedList;

namespace sydaNia.MobileLib.Controls
{
    /// <summary>
    /// Popup-Menu-Implementierung anstatt ContextMenu von .NET CF
    /// </summary>
    public class PopupMenuList : AdvancedList
    {
        #region Constants

        /// <summary>
        /// Instance fields, not constants: InitializeMenu scales ITEM_HEIGHT, LIST_HEIGHT and
        /// LIST_WIDTH per instance, and sets ITEM_IMAGE_SIZE to 10 when there are no icons.
        /// </summary>
        int ITEM_HEIGHT = 28;
        int ITEM_IMAGE_SIZE = 28;
        int ITEM_PADDING_LEFT = 5;

        int LIST_HEIGHT = 200;
        int LIST_WIDTH = 180; //paramter aListWidth;
        #endregion

        #region CTOR

        /// <summary>
        /// The int scale factor converts implicitly to the float parameter of InitializeMenu.
        /// </summary>
        public PopupMenuList(Control parent, int aListWidth, int scaleFactor)
        {
            InitializeMenu(parent, null, null, aListWidth, scaleFactor);
        }

            public PopupMenuList(Control parent, ImageList imgList, ImageList selImgList, 
                                            int aListWidth, float scaleFactor)
            {
                InitializeMenu(parent, imgList, selImgList, aListWidth, scaleFactor);
            }

        private void InitializeMenu(Control parent, ImageList imgList, ImageList selImgList, 
                                            int aListWidth, float scaleFactor)
        {
            // Keeps the unscaled height for the cell and row templates; the scaled ITEM_HEIGHT is
            // only used for sizing in SetDataSource.
            int h_temp = ITEM_HEIGHT;
            // -1 means use the default width: -1 at scale 2.0 gives 360, while 200 at scale 1.5
            // gives 300.
            LIST_WIDTH = aListWidth == -1 ? (int)(LIST_WIDTH * scaleFactor) : (int)(aListWidth * scaleFactor);
            // Scale 2.0 gives 56 - 1 = 55; scale 1.5 gives 42, because the one-pixel reduction
            // needs a scale above 1.5.
            ITEM_HEIGHT = (int)(ITEM_HEIGHT * scaleFactor) - ((scaleFactor > 1.5) ? 1 : 0);
            LIST_HEIGHT = (int)(LIST_HEIGHT * scaleFactor);
            
            RowTemplate regular = new RowTemplate();
            regular.BackColor = Color.Transparent;
            regular.ForeColor = Color.White;
            // GridLines is read here, before it is switched on further down, so this depends on
            // the base control's value at construction.
            regular.Height = h_temp - (this.GridLines ? 1 : 0);

            // Icons are used only when both image lists are given.
            bool iconsExist = (imgList != null) & (selImgList != null);
            if (iconsExist)
            {
                ImageCell ic = new ImageCell();
                ic.Alignment = Resco.Controls.AdvancedList.Alignment.BottomLeft;
                ic.Location = new Point(ITEM_PADDING_LEFT, 0);
                ic.Size = new Size(ITEM_IMAGE_SIZE, h_temp);
                ic.ImageList = imgList;
                ic.CellSource = new CellSource(CellSourceType.Field, "Image");
                ic.AutoTransparent = true;
                regular.CellTemplates.Add(ic);
            }
            else
            {
                // Without icons the text starts at 10 + 5 = 15 pixels instead of 33.
                ITEM_IMAGE_SIZE = 10;
            }

            TextCell textLabel = new TextCell();
            textLabel.Alignment = Resco.Controls.AdvancedList.Alignment.BottomLeft;
            textLabel.Location = new Point((ITEM_IMAGE_SIZE + ITEM_PADDING_LEFT), 0);
            textLabel.Size = new Size(-1, h_temp);
            textLabel.TextFont = new Font("Tahoma", 8, FontStyle.Bold);
            textLabel.CellSource = new CellSource(CellSourceType.Field, "Description");
            regular.CellTemplates.Add(textLabel);

            // SelectedTemplate ... 
            RowTemplate selected = regular.Clone();
            selected.BackColor = Color.FromArgb(255, 204, 102);
            selected.ForeColor = Color.Black;

            // The image cell is the first cell, because it is added before the text cell, so the
            // selected template can swap in the selected image list.
            if(iconsExist)
            {
                ((ImageCell)selected[0]).ImageList = selImgList;
            }

            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(51, 51, 51);
            this.Border = false;
            this.BorderStyle = BorderStyle.None;
            this.DoubleBuffered = false;
            this.GridLines = true;
            this.GridColor = Color.FromArgb(64, 64, 64);
            this.KeyNavigation = true;
            // Index 1 is the selected template, because it is the second one added to Templates
            // below.
            this.SelectedTemplateIndex = 1;
            this.TabStop = false;
            this.TouchScrolling = false;
            // Stays hidden until the caller shows it.
            this.Visible = false;
            
            this.Templates.Add(regular);
            this.Templates.Add(selected);
            parent.Controls.Add(this);
        }

        #endregion

        #region Win-Event-Overrides

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (ClientRectangle.Contains(e.X, e.Y))
            {
                CellEventArgs cea = GetCellAtPoint(new Point(e.X, e.Y));
                if (cea != null)
                {
                    // A negative row index leaves the active row unchanged on mouse down.
                    if (cea.RowIndex >= 0) { this.ActiveRowIndex = cea.RowIndex; }
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            if (ClientRectangle.Contains(e.X, e.Y))
            {
                CellEventArgs cea = GetCellAtPoint(new Point(e.X, e.Y));
                if (cea != null)
                {
                    if(cea.RowIndex != this.ActiveRowIndex)
                    {
                        this.ActiveRowIndex = cea.RowIndex;
                    }
                }
            }
            base.OnMouseMove(e);
        }
        #endregion

        #region Methods

        public void SetDataSource(object dataSource)
        {
            this.BeginUpdate();
            this.DataSource = dataSource;
            this.EndUpdate();
            int knownHeight = LIST_HEIGHT;
            bool showsb = true;
            // At scale 1: 200 / 28 = 7 rows fit, so 5 rows give height 140 and no scrollbar, while
            // 9 rows, or 0 rows, keep height 200 with a scrollbar.
            int itemmax = (int)LIST_HEIGHT / ITEM_HEIGHT;
            int countitems = this.DataRows.Count;
            if (countitems > 0 && countitems <= itemmax)
            {
                knownHeight = countitems * ITEM_HEIGHT;
                showsb = false;
            }
            this.ShowScrollbar = showsb;
            // Two extra pixels for a border; InitializeMenu sets BorderStyle to None, so this only
            // applies if it is changed later.
            if(this.BorderStyle != BorderStyle.None) { knownHeight += 2; }
            this.Height = knownHeight;
            this.Width = LIST_WIDTH;
        }

        #endregion
    }
}
