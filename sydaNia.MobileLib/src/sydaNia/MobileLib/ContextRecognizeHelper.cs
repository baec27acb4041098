using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace sydaNia.MobileLib
{
    /// <summary>
    /// this class detects the holding down of the stylus for a Compact Framwork Window.
    /// Adopted code from Code Project:http://www.codeproject.com/cs/mobilecs/extendedsip.asp?df=100&amp;forumid=40250&amp;exp=0&amp;select=1524388 
    /// </summary>
    public class ContextRecognizeHelper
    {
        #region Windows API
        private enum EScrollWindow : uint
        {
            Default = 0x0000,
            SW_SCROLLCHILDREN = 0x0001,
            SW_INVALIDATE = 0x0002,
            SW_ERASE = 0x0004
        }
        #endregion

        #region Imports
        /// <summary>
        /// Detect the type of action being performed by the user by looking at the down and up co-ordinates
        /// <see href="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/wceshellfe5/html/wce50lrfshrecognizegesture.asp">SHRecognizeGesture API</see>
        /// </summary>
        /// <param name="info">SHRGINFO structure pass stylus co-ordinates to function</param>
        /// <returns>Result of gesture, Nothing = 0, GN_CONTEXTMENU = 1000 stylus held down for period</returns>
        [DllImport("aygshell.dll")]
        private static extern int SHRecognizeGesture(ref SHRGINFO info);

        /// <summary>
        /// Makes SHRecognizeGesture return the gesture code to the caller instead of notifying the
        /// window.
        /// </summary>
        private const int SHRG_RETURNCMD = 0x00000001;
        /// <summary>
        /// Code returned when the stylus was held down long enough for a context menu.
        /// </summary>
        private const int GN_CONTEXTMENU = 1000;

        /// <summary>
        /// Field order and sizes must match the native structure; Point is two ints, laid out like
        /// the native POINT.
        /// </summary>
        private struct SHRGINFO
        {
            public int cbSize;
            public System.IntPtr hwndClient;
            public Point ptDown;
            public int dwFlags;
        }
        #endregion

        #region private Events
        /// <summary>
        /// Backing fields for the events below; each is null while nobody subscribes.
        /// </summary>
        private ContextPopupEventHandler m_contextShow;
        private ContextPopupEventHandler m_contextPopup;
        private ContextPopupEventHandler m_contextClose;
        private ContextPopupEventHandler m_beforeContextPopup;
        #endregion

        #region public Events
        /// <summary>
        /// Event, daß aufgerufen wird, bevor der Kontextpopup angezeigt wird
        /// </summary>
        public event ContextPopupEventHandler ContextShow
        {
            // Synchronized locks this instance during add and remove, so subscriptions from
            // several threads do not lose handlers.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { m_contextShow += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { m_contextShow -= value; }
        }
        /// <summary>
        /// Event, daß aufgerufen wird,wenn der Kontext-Popup angezeigt werden soll
        /// </summary>
        public event ContextPopupEventHandler ContextPopup
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { m_contextPopup += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { m_contextPopup -= value; }
        }

        /// <summary>
        /// Event, daß aufgerufen wird, wenn der Context-popup geschlossen wird
        /// </summary>
        public event ContextPopupEventHandler ContextClose
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { m_contextClose += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { m_contextClose -= value; }
        }

        /// <summary>
        /// Event, daß aufgerufen wird, wenn der Context-Popup angezeigt werden soll.
        /// Das Argument Cancel-Flag kann auf <c>true</c> gesetzt wenn das Anzeigen des Popups verhindert werden soll.
        /// </summary>
        public event ContextPopupEventHandler BeforeContextPopup
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { m_beforeContextPopup += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { m_beforeContextPopup -= value; }
        }
        #endregion

        /// <summary>
        /// Prüft, ob der Benutzer mit dem Stift etwas eingegeben hat, was auf einem Kontextmenu schließen läßt
        /// </summary>
        /// <param name="e">MouseEventArgs (Ein MouseDown-Event mit Stiftkoordinaten führt zu einem Kontextmenu-Gestenerkennung)</param>
        /// <param name="control">Das Control, welches den Kontextmenu anzeigen soll</param>
        /// <returns>Gibt <c>true</c> zurück, wenn ein Kontextmenu angezeigt wurde. <c>false</c> ansonsten.</returns>
        public bool CheckContext(MouseEventArgs e, Control control, IntPtr hwnd)
        {
            // Returns true only when BeforeContextPopup left Cancel false and a hold gesture was
            // recognized; BeforeContextPopup runs on every call, even when no hold follows.
            ContextPopupEventArgs eContext = new ContextPopupEventArgs(e.X, e.Y);

            // You can determine here if you wanna show the context popup or not.
            OnBeforeContextPopup(eContext);

            if (!eContext.Cancel) // The 'Cancel'-flag set true cancel the content popup.
            {
                // hwnd, not control, is the window handed to the gesture API; e.X and e.Y go in as
                // ptDown unchanged.
                bool retval = RecognizeGesture(hwnd, e.X, e.Y);
                if (retval)
                {
                    ShowContext(control, eContext);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Öffnet ein Kontextpopup und ruft die corresponding events auf (ContextPopup, ContextShow, ContextClose)
        /// </summary>
        /// <param name="control"></param>
        /// <param name="eContext"></param>
        protected void ShowContext(Control control, ContextPopupEventArgs eContext)
        {
            // All three events fire back to back with the same args; ContextClose fires as soon as
            // the ContextShow handlers return.
            OnContextPopup(eContext);
            OnContextShow(eContext);
            OnContextClose(eContext);
        }


        /// <summary>
        /// Prüft, ob das Stiftereignis eine Kontextmenu-Erkennung ausgelöst hat.
        /// </summary>
        /// <param name="x">Mouse-Stift X-Koordinate</param>
        /// <param name="y">Mouse-Stift Y-Koordinate</param>
        /// <returns><c>true</c>, wenn der Kontextmenu geöffnet wurde</returns>
        protected virtual bool RecognizeGesture(IntPtr hwnd, int x, int y)
        {
            SHRGINFO shrg = new SHRGINFO();
            // cbSize must hold the marshaled size of the struct, so it is set after the struct
            // exists.
            shrg.cbSize = Marshal.SizeOf(shrg);
            shrg.ptDown = new Point(x, y);
            shrg.dwFlags = SHRG_RETURNCMD;
            shrg.hwndClient = hwnd;
            int retval = SHRecognizeGesture(ref shrg);

            // Any result other than GN_CONTEXTMENU, including zero, counts as no gesture.
            return (retval == GN_CONTEXTMENU);
        }

        /// <summary>
        /// Löst das Event BeforeContextPopup aus
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnBeforeContextPopup(ContextPopupEventArgs e)
        {
            // Without subscribers the event is skipped and Cancel stays false, so recognition goes
            // ahead.
            if (m_beforeContextPopup != null)
            {
                m_beforeContextPopup(this, e);
            }
        }

        /// <summary>
        /// Löst das Event ContextClose aus
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnContextClose(ContextPopupEventArgs e)
        {
            if (m_contextClose != null)
            {
                m_contextClose(this, e);
            }
        }

        /// <summary>
        /// Löst das Event ContextPopup aus
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnContextPopup(ContextPopupEventArgs e)
        {
            if (m_contextPopup != null)
            {
                m_contextPopup(this, e);
            }
        }

        /// <summary>
        /// Löst das Event ContextShow aus
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnContextShow(ContextPopupEventArgs e)
        {
            if (m_contextShow != null)
            {
                m_contextShow(this, e);
            }
        }
    }
}
