/*
 * Event data bundling a Win32 NMHDR notification header with a message number.
 */
using System;
using static sydaNia.MobileLib.Win32.STRUCTs;

namespace sydaNia.MobileLib.Controls
{
	public class NotifyEventArgs: EventArgs
	{
		public NotifyEventArgs(NMHDR nmHdr, uint msg)
		{
			NMHdr = nmHdr;
			Message = msg;
		}
		public NMHDR NMHdr { get; set; }
		public uint Message { get; set; }
	}
}
