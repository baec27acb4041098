using System;

namespace sydaNia.MobileLib
{
    /// <summary>
    /// The item that new media belong to: its type, its ID and, where it has one, its protocol.
    /// Setting another ID raises MediaOwnerIDChanged.
    /// </summary>
    public class MediaOwnerInfo
    {
        private string m_mediaOwnerID;

        public event EventHandler MediaOwnerIDChanged;

        public MediaOwnerTypes MediaOwnerType { get; set; }

        public string MediaOwnerProtID { get; set; }

        public string MediaOwnerID
        {
            get { return m_mediaOwnerID; }
            set
            {
                if (m_mediaOwnerID == value)
                    return;
                m_mediaOwnerID = value;
                if (MediaOwnerIDChanged != null)
                    MediaOwnerIDChanged(this, EventArgs.Empty);
            }
        }
    }
}
