/*
 * A tab control that raises a cancellable SelectedIndexChanging before the selected tab changes,
 * from three paths: the native TCN_SELCHANGING notification caught by a WM_NOTIFY hook installed
 * at construction outside design time, the Windows Forms Selecting override, and SelectTabPage.
 * Each path builds a TabPageChangeEventArgs of the current and target pages, passes it through
 * OnSelectedIndexChanging and honours its Cancel. TestTab maps a client point to a page by native
 * hit testing, for HoverTab and for finding the target of a native selection change.
 */
using System;
using System.Windows.Forms;
using sydaNia.MobileLib.Win32;
using System.Drawing;
using System.Runtime.InteropServices;

namespace sydaNia.MobileLib.Controls
{
    public class ExTabControl:TabControl
    {
        public event ExControlEvents.NotifyEventHandler NotifyEvent;
        public event ExControlEvents.TabSelChangingEventHandler SelectedIndexChanging;

        public ExTabControl():base()
        {
            if (!Static.IsDesignTime)
            {
                WndProcHooker.HookWndProc(this, new WndProcHooker.WndProcCallback(WM_Notify_Handler), (uint)Messages.WM.NOTIFY);
            }
        }

        public TabPage HoverTab
        {
            get
            {
                // Control.MousePosition is in screen coordinates, so it is converted to client
                // coordinates before hit testing; the result is null when the cursor is over no
                // tab.
                return this.TestTab(this.Handle, this.PointToClient(Control.MousePosition));
            }
        }
        private int WM_Notify_Handler(IntPtr hWnd, uint msg, uint wParam, int lParam, ref bool handled)
        {
            sydaNia.MobileLib.Win32.STRUCTs.NMHDR nmHdr =
                (STRUCTs.NMHDR)Marshal.PtrToStructure((IntPtr)lParam, typeof(STRUCTs.NMHDR));

            switch (nmHdr.code)
            {
                case NotificationsCommon.TCN_SELCHANGING:
                    if (SelectedIndexChanging != null)
                    {
                        // The notification carries no point, so the target is found from the
                        // cursor position of the last retrieved message, converted to client
                        // coordinates; if the hit test misses, handlers receive a null target
                        // page.
                        Point testPoint = Win32Helper.LParamToPoint(PInvoke.GetMessagePos());
                        testPoint = this.PointToClient(testPoint);
                        TabPage tempTab = this.TestTab(((STRUCTs.NMHDR)nmHdr).hwndFrom, testPoint);
                        TabPageChangeEventArgs eArg = new TabPageChangeEventArgs( this.TabPages[this.SelectedIndex], tempTab);
                        this.OnSelectedIndexChanging(eArg);
                        // A nonzero return for a cancelled TCN_SELCHANGING stops the native
                        // control from changing the selection; without subscribers, handled stays
                        // false and 0 is returned.
                        handled = true;
                        if (eArg.Cancel)
                        {
                            return 1;
                        }
                    }
                    break;
               
            }
            return 0;
        }

        /// <summary>
        /// <para>Select the tabpage of the specified index.</para>
        /// </summary>
        /// <param name="aTabIndex"><para>The index of the page about to open</para></param>
        /// <returns><para>true if tab successfully selected</para></returns>
        /// <exception cref="System.ArgumentOutOfRangeException">aTabIndex is not in range of TabPages collection</exception>
        public bool SelectTabPage(int aTabIndex)
        {
            // This check comes before the range check, so an index equal to the current
            // SelectedIndex returns false without raising the event or throwing.
            if (aTabIndex == this.SelectedIndex)
            {
                return false;
            }
            if (aTabIndex < 0 || aTabIndex >= this.TabPages.Count)
            {
                throw new ArgumentOutOfRangeException();
            }
            TabPage tempTab = this.TabPages[aTabIndex];
            TabPageChangeEventArgs tabEventArg = new TabPageChangeEventArgs(this.TabPages[this.SelectedIndex], tempTab);
            this.OnSelectedIndexChanging(tabEventArg);
            if(!tabEventArg.Cancel)
            {
                this.SelectedIndex = aTabIndex;
                tempTab.Focus();
                return true;
            }
            return false;
        }

        private void RaiseNotifyEvent(sydaNia.MobileLib.Win32.STRUCTs.NMHDR nmHdr, uint msg)
        {
            if (NotifyEvent != null)
            {
                NotifyEventArgs eArg = new NotifyEventArgs(nmHdr, msg);
                this.OnWMNotify(eArg);
            }
        }

        public TabPage TestTab(IntPtr hwnd, Point pt)
        {
            bool hiRes = false;
            // The hit-test point is nudged right by 2 pixels on screens narrower than 320 pixels
            // and by 4 otherwise; a miss is retried the same amount lower. For example, cursor
            // (10,5) on a 480-wide screen tests (14,5), then (14,9).
            if (Display.GetSystemMetrics(SM.CXSCREEN) < 320)
            {
                pt.X += 2;
            }
            else
            {
                hiRes = true;
                pt.X += 4;
            }
            STRUCTs.TCHITTESTINFO hit = new STRUCTs.TCHITTESTINFO();
            hit.pt.x = pt.X;
            hit.pt.y = pt.Y;
            hit.flags = ENUMs.TCHitTest.TCHT_ONITEM;
            // TCM_HITTEST returns the index of the tab under the point, or -1 when there is none.
            int hoverIndex = PInvoke.SendMessage(hwnd, NotificationsCommon.TCM_HITTEST, 0, ref hit);

            if (hoverIndex == -1)
            {
                hit.pt.y += (hiRes) ? 4 : 2;
                hit.flags = ENUMs.TCHitTest.TCHT_ONITEM;
                hoverIndex = PInvoke.SendMessage(hwnd, NotificationsCommon.TCM_HITTEST, 0, ref hit);
            }
            // Any index outside the TabPages collection yields null.
            if (hoverIndex >= 0 && hoverIndex < this.TabPages.Count)
            {
                return this.TabPages[hoverIndex];
            }
            return null;
        }
        protected void OnWMNotify(NotifyEventArgs e)
        {
            // There is no null check here; RaiseNotifyEvent confirms a subscriber exists before
            // calling this.
            NotifyEvent(this, e);
        }

        /// <summary>
        /// Windows Forms announces a change of tab through Selecting (no TCN_SELCHANGING reaches
        /// the hook there): raised as SelectedIndexChanging, whose Cancel keeps the current tab.
        /// </summary>
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            TabPageChangeEventArgs eArg = new TabPageChangeEventArgs(this.SelectedTab, e.TabPage);
            this.OnSelectedIndexChanging(eArg);
            // Cancel is copied back before the base call, so Selecting subscribers see it and a
            // cancel keeps the current tab.
            e.Cancel = eArg.Cancel;
            base.OnSelecting(e);
        }

        /// <summary>
        /// Only the selected page stays shown: Mono shows a page again that was selected when the
        /// (cached) dialog last closed, over the newly selected one.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Every page other than the selected one is hidden, and the selected page is made
            // visible.
            foreach (TabPage page in this.TabPages)
                ((Control)page).Visible = page == this.SelectedTab;
            base.OnSelectedIndexChanged(e);
        }

        protected void OnSelectedIndexChanging(TabPageChangeEventArgs e)
        {
            // The null check makes raising a no-op without subscribers; all three selection paths
            // go through here.
            if (SelectedIndexChanging != null)
            {
                SelectedIndexChanging(this, e);
            }
        }
    }
}
