/*
 * Scrolls a control by posting WM_HSCROLL and WM_VSCROLL messages with scroll-bar codes to a
 * window handle fixed at construction. For a WebBrowser the target is found by walking window
 * relations: the first child, then its first child, then that window's next sibling. Other
 * controls use their own Handle. The horizontal methods reuse the vertical codes, so LINEDOWN
 * means one line right and PAGETOP means the far left.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using sydaNia.MobileLib.Win32;

namespace sydaNia.MobileLib {
  public class ScrollBarHelper {
    private readonly IntPtr handle;

    public ScrollBarHelper(Control c) {
      if (c is WebBrowser) {
        IntPtr ptharraybrowse = PInvoke.GetWindow(c.Handle, GW.CHILD);
        IntPtr ptharrayext = PInvoke.GetWindow(ptharraybrowse, GW.CHILD);
        handle = PInvoke.GetWindow(ptharrayext, GW.HWNDNEXT);
      } else {
        handle = c.Handle;
      }
    }

    public void LineRight() {
      SendMessage(WM.HSCROLL, SB.LINEDOWN);
    }

    public void LineLeft() {
      SendMessage(WM.HSCROLL, SB.LINEUP);
    }

    public void PageRight() {
      SendMessage(WM.HSCROLL, SB.PAGEDOWN);
    }

    public void PageLeft() {
      SendMessage(WM.HSCROLL, SB.PAGEUP);
    }

    public void Right() {
      SendMessage(WM.HSCROLL, SB.PAGEBOTTOM);
    }

    public void Left() {
      SendMessage(WM.HSCROLL, SB.PAGETOP);
    }

    public void LineDown() {
      SendMessage(WM.VSCROLL, SB.LINEDOWN);
    }

    public void LineUp() {
      SendMessage(WM.VSCROLL, SB.LINEUP);
    }

    public void PageDown() {
      SendMessage(WM.VSCROLL, SB.PAGEDOWN);
    }

    public void PageUp() {
      SendMessage(WM.VSCROLL, SB.PAGEUP);
    }

    public void PageTop() {
      SendMessage(WM.VSCROLL, SB.PAGETOP);
    }

    public void PageBottom() {
      SendMessage(WM.VSCROLL, SB.PAGEBOTTOM);
    }

    private void SendMessage(WM msg, SB value) {
      // Posted rather than sent, so the call returns before the window scrolls. The same handle is
      // also passed in the lParam slot.
      Microsoft.WindowsCE.Forms.Message message = Microsoft.WindowsCE.Forms.Message.Create(handle, (int) msg, new IntPtr((int) value), handle);
      MessageWindow.PostMessage(ref message);
    }
  }
}
