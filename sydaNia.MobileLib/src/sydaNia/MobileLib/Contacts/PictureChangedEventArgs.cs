/*
 * Carries a read-only flag telling event handlers whether a picture exists; the flag is fixed when
 * the event data is constructed and read through PictureExist.
 */
using InTheHand.WindowsMobile.PocketOutlook;

namespace sydaNia.MobileLib.Contacts
{
	public class PictureChangedEventArgs : System.EventArgs
	{
		private bool m_PictureExist;

		public PictureChangedEventArgs(Contact aContact)
		{
			m_PictureExist = false;
		}

		public PictureChangedEventArgs(bool aPictureExist)
		{
			m_PictureExist = aPictureExist;
		}

		public bool PictureExist {
			get { return m_PictureExist; }
		}
	}
}
