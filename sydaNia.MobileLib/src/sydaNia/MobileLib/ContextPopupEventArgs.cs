using System;

namespace sydaNia.MobileLib
{
    /// <summary>
    /// EventArgs-Klasse für Event, welches eine Mitteilung an den Benutzer verschickt
    /// </summary>
    public class ContextPopupEventArgs : EventArgs
    {
        private readonly int m_x;
        private readonly int m_y;
        /// <summary>
        /// Public field set by BeforeContextPopup handlers; true stops gesture recognition and no
        /// further events fire.
        /// </summary>
        public bool Cancel;

        /// <summary>
        /// Erstellt eine Neue EventArgs-Mitteilung für ein Event
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public ContextPopupEventArgs(int x, int y)
            : base()
        {
            // Coordinates are those of the MouseEventArgs passed to CheckContext.
            m_x = x;
            m_y = y;
            Cancel = false;
        }

        /// <summary>
        /// Eigenschaft, welche die X-Koordinate des Aufrufkontextes wiedergibt
        /// </summary>
        public int X
        {
            get { return m_x; }
        }

        /// <summary>
        /// Eigenschaft, welche die Y-Koordinate des Aufrufkontextes wiedergibt
        /// </summary>
        public int Y
        {
            get { return m_y; }
        }
    }
}
