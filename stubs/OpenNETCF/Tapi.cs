// Stand-in for OpenNETCF.Tapi (telephony API) as far as the library's Utility.GetIMEI and
// GetPhoneNumber use it. The device has no telephone line here: TAPI initialises with no line
// devices, opening or querying a device fails with the TAPI error (TapiException /
// LINEERR_BADDEVICEID), and the callers take their fallbacks.
using System;
using System.Text;

namespace OpenNETCF.Tapi
{
    [Flags]
    public enum LINECALLPRIVILEGE
    {
        MONITOR = 0x00000002,
        OWNER = 0x00000004
    }

    [Flags]
    public enum LINEMEDIAMODE
    {
        INTERACTIVEVOICE = 0x00000004
    }

    public class TapiException : Exception
    {
        public TapiException(string message) : base(message)
        {
        }
    }

    internal static class LineErrors
    {
        internal const int BADDEVICEID = unchecked((int)0x80000002);
        internal const int INVALLINEHANDLE = unchecked((int)0x8000002B);
        internal const int UNINITIALIZED = unchecked((int)0x80000048);
    }

    public class Line
    {
        internal Line(IntPtr hLine)
        {
            this.hLine = hLine;
        }

        public IntPtr hLine { get; private set; }
    }

    public class Tapi
    {
        private static int nextHandle;

        public IntPtr hLineApp { get; private set; }

        /// <summary>Number of line devices: none here.</summary>
        public int NumDevices { get; private set; }

        public void Initialize()
        {
            hLineApp = new IntPtr(++nextHandle);
            NumDevices = 0;
        }

        public void Shutdown()
        {
            hLineApp = IntPtr.Zero;
        }

        public int NegotiateVersion(int deviceId)
        {
            CheckDevice(deviceId);
            return 0x00020000;
        }

        public Line CreateLine(int deviceId, LINEMEDIAMODE mediaModes, LINECALLPRIVILEGE privileges)
        {
            CheckDevice(deviceId);
            return new Line(IntPtr.Zero);
        }

        private void CheckDevice(int deviceId)
        {
            if (hLineApp == IntPtr.Zero)
                throw new TapiException("TAPI not initialised");
            if (deviceId < 0 || deviceId >= NumDevices)
                throw new TapiException("No line device " + deviceId);
        }
    }

    public static class NativeTapi
    {
        public static int lineGetDevCaps(IntPtr hLineApp, int dwDeviceID, int dwAPIVersion, int dwExtVersion, byte[] lpLineDevCaps)
        {
            // Never writes to lpLineDevCaps. With a zero app handle it gives the uninitialised
            // error, otherwise the bad-device error for every device id. A real initialised TAPI
            // fills the caps for an existing device.
            return hLineApp == IntPtr.Zero ? LineErrors.UNINITIALIZED : LineErrors.BADDEVICEID;
        }

        public static int lineGetAddressCaps(IntPtr hLineApp, int dwDeviceID, int dwAddressID, int dwAPIVersion, int dwExtVersion, byte[] lpAddressCaps)
        {
            return hLineApp == IntPtr.Zero ? LineErrors.UNINITIALIZED : LineErrors.BADDEVICEID;
        }
    }

    public static class CellTSP
    {
        /// <summary>
        /// Gives the invalid-line-handle error for any handle and never writes to
        /// lpLineGeneralInfo. The real cellular TSP call fills LINEGENERALINFO, serial number
        /// included, for a valid open line handle.
        /// </summary>
        public static int lineGetGeneralInfo(IntPtr hLine, byte[] lpLineGeneralInfo)
        {
            return LineErrors.INVALLINEHANDLE;
        }
    }

    /// <summary>
    /// A variable-size TAPI structure in a byte buffer: 32-bit fields, strings (UTF-16) placed
    /// by size/offset fields. Store prepares the buffer for a call, Load reads the result.
    /// </summary>
    public abstract class TapiStructure
    {
        private readonly byte[] data;

        protected TapiStructure(int size)
        {
            data = new byte[size];
        }

        public byte[] Data
        {
            get { return data; }
        }

        /// <summary>Writes dwTotalSize, the buffer size, into the first field.</summary>
        public void Store()
        {
            Array.Clear(data, 0, data.Length);
            BitConverter.GetBytes(data.Length).CopyTo(data, 0);
        }

        public abstract void Load();

        protected int Field(int index)
        {
            return BitConverter.ToInt32(data, index * 4);
        }

        protected string Text(int sizeField, int offsetField)
        {
            int size = Field(sizeField), offset = Field(offsetField);
            if (size <= 0 || offset <= 0 || offset + size > data.Length)
                return string.Empty;
            return Encoding.Unicode.GetString(data, offset, size).TrimEnd('\0');
        }
    }

    public class LINEDEVCAPS : TapiStructure
    {
        public LINEDEVCAPS(int size) : base(size)
        {
        }

        public string ProviderName { get; private set; }

        public override void Load()
        {
            ProviderName = Text(3, 4); // dwProviderInfoSize, dwProviderInfoOffset
        }
    }

    public class LINEADDRESSCAPS : TapiStructure
    {
        public LINEADDRESSCAPS(int size) : base(size)
        {
        }

        public int dwAddressSize { get; private set; }
        public int dwAddressOffset { get; private set; }

        public override void Load()
        {
            dwAddressSize = Field(4);
            dwAddressOffset = Field(5);
        }
    }

    public class LINEGENERALINFO : TapiStructure
    {
        public LINEGENERALINFO(int size) : base(size)
        {
        }

        public string SerialNumber { get; private set; }

        public override void Load()
        {
            SerialNumber = Text(9, 10); // dwSerialNumberSize, dwSerialNumberOffset
        }
    }
}
