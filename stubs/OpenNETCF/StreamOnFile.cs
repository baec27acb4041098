// Stand-in for OpenNETCF.Drawing.Imaging.StreamOnFile: presents a managed Stream as a COM
// IStream (what the imaging factory reads images from).
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace OpenNETCF.Drawing.Imaging
{
    /// <summary>
    /// Each IStream call goes to the wrapped Stream: Read loops until cb bytes arrive or the stream
    /// ends, counts and positions are written only through non-zero pointers, and Revert,
    /// LockRegion, UnlockRegion and Clone throw NotSupportedException.
    /// </summary>
    public class StreamOnFile : IStream
    {
        private readonly Stream stream;

        public StreamOnFile(Stream stream)
        {
            this.stream = stream;
        }

        public void Read(byte[] pv, int cb, IntPtr pcbRead)
        {
            int total = 0, n;
            while (total < cb && (n = stream.Read(pv, total, cb - total)) > 0)
                total += n;
            if (pcbRead != IntPtr.Zero)
                Marshal.WriteInt32(pcbRead, total);
        }

        public void Write(byte[] pv, int cb, IntPtr pcbWritten)
        {
            stream.Write(pv, 0, cb);
            if (pcbWritten != IntPtr.Zero)
                Marshal.WriteInt32(pcbWritten, cb);
        }

        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
        {
            long position = stream.Seek(dlibMove, (SeekOrigin)dwOrigin);
            if (plibNewPosition != IntPtr.Zero)
                Marshal.WriteInt64(plibNewPosition, position);
        }

        public void SetSize(long libNewSize)
        {
            stream.SetLength(libNewSize);
        }

        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
        {
            byte[] buffer = new byte[81920];
            long done = 0;
            int n;
            while (done < cb && (n = stream.Read(buffer, 0, (int)Math.Min(buffer.Length, cb - done))) > 0)
            {
                pstm.Write(buffer, n, IntPtr.Zero);
                done += n;
            }
            if (pcbRead != IntPtr.Zero)
                Marshal.WriteInt64(pcbRead, done);
            if (pcbWritten != IntPtr.Zero)
                Marshal.WriteInt64(pcbWritten, done);
        }

        public void Commit(int grfCommitFlags)
        {
            stream.Flush();
        }

        public void Revert()
        {
            throw new NotSupportedException();
        }

        public void LockRegion(long libOffset, long cb, int dwLockType)
        {
            throw new NotSupportedException();
        }

        public void UnlockRegion(long libOffset, long cb, int dwLockType)
        {
            throw new NotSupportedException();
        }

        public void Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, int grfStatFlag)
        {
            pstatstg = new System.Runtime.InteropServices.ComTypes.STATSTG { type = 2 /* STGTY_STREAM */, cbSize = stream.Length };
        }

        public void Clone(out IStream ppstm)
        {
            throw new NotSupportedException();
        }
    }
}
