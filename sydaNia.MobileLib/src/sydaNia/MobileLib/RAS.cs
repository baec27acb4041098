/*
 * Lists active RAS dial-up connections through coredll and hangs them up. EnumerateConnections
 * calls RasEnumConnections with a one-entry buffer, retries once with a buffer sized from the byte
 * count the call reports back, and returns null if the second call fails too; CloseAllConnections
 * hangs up each returned handle.
 */
using System;
using System.Runtime.InteropServices;

namespace sydaNia.MobileLib
{
	/// <summary>
	/// Zusammenfassung für RAS.
	/// </summary>
	public class RAS
	{
		private const int RAS_MaxEntryName = 20;
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct RASCONN 
		{
			private UInt32		m_size;
			private IntPtr		m_hrasconn;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = RAS_MaxEntryName+1)]
			private char[]		m_entryName;

			public static RASCONN CreateStruct()
			{
				RASCONN	retVal = new RASCONN();
				// The size field must hold the struct's marshalled size before the array is passed
				// to RasEnumConnections.
				retVal.m_size			= (UInt32)Marshal.SizeOf(typeof(RASCONN));
				retVal.m_hrasconn		= IntPtr.Zero;
				retVal.m_entryName		= new char[RAS_MaxEntryName+1];

				return retVal;
			}

			public IntPtr ConnectionHandle
			{
				get { return m_hrasconn; }
			}

			public string EntryName
			{
				get
				{
					string	strName = new string(m_entryName);
					// The fixed-length name buffer is padded with NUL characters, which are
					// trimmed off.
					return strName.TrimEnd(new char[] {'\0'});
				}
			}
		};

		[DllImport("coredll.dll", CharSet=CharSet.Unicode)] 
		internal static extern uint RasEnumConnections([In, Out] RASCONN[] lprasconn, ref UInt32 lpcb, ref UInt32 lpcConnections); 

		[DllImport("coredll.dll")] 
		private static extern uint RasHangUp(IntPtr pRasConn);

		public static RASCONN[] EnumerateConnections()
		{
			UInt32	cb = 0;
			UInt32	numConn = 0;

			RASCONN[] conns = new RASCONN[1];
			conns[0] = RASCONN.CreateStruct();

			cb = Convert.ToUInt32(Marshal.SizeOf(conns[0]));
			if (RasEnumConnections(conns, ref cb, ref numConn) != 0)
			{
				// try again with a bigger buffer 
				conns = new RASCONN[cb / Marshal.SizeOf(typeof(RASCONN))];
				conns[0] = RASCONN.CreateStruct();

				// cb is set to the byte length of the whole new array, for example four entries
				// give four times the struct size.
				cb = Convert.ToUInt32(Marshal.SizeOf(conns[0]) * conns.Length); 
				if (RasEnumConnections(conns, ref cb, ref numConn) != 0)
				{
					conns = null;
				}
			}

			return conns;
		}

		public static void CloseAllConnections()
		{
			RAS.RASCONN[] conns = RAS.EnumerateConnections();
			if (conns == null)
				return;
			for (int i = 0; i < conns.Length; ++i)
			{
				RasHangUp(conns[i].ConnectionHandle);
			}
		}
	}
}
