/*
 * A date picker whose drop-down closes on focus loss or on a press outside its parent's client
 * area, returning focus to the parent when closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.OutlookControls;

namespace sydaNia.MobileLib.RescoEx
{
   public class OutlookDateTimePickerEx : OutlookDateTimePicker
   {
      public OutlookDateTimePickerEx():base()
      {}

      public bool DropDownVisible
      {
         get
         {
            return base.DropDownVisible;
         }
         set
         {
            if (value)
               base.DropDownVisible = true;
            else
               this.Close();
         }
      }
      public void Close()
      {
         base.DropDownVisible = false;
         this.Parent.Focus();
      }
      /// <summary>
      /// Rectangle and point are compared in screen coordinates; a press outside closes the picker
      /// instead of reaching the base.
      /// </summary>
      protected override void OnMouseDown(MouseEventArgs e)
      {
         Point Pt = new Point(e.X, e.Y);
         Rectangle Rec = this.RectangleToScreen(this.Parent.ClientRectangle);
         Point p = this.PointToScreen(Pt);
         if (Rec.Contains(p))
            base.OnMouseDown(e);
         else
            Close();
      }
      protected override void OnLostFocus(EventArgs e)
      {
         base.DropDownVisible = false;
         base.OnLostFocus(e);
      }
   }
}
