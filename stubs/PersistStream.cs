// Stand-in for the host program: the stream it hands to a variable info to save or load it.
namespace torneTec.ModelDesk.Host
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// A memory stream that can be handed on as IStream. The IStream members are not used.
    /// </summary>
    public class PersistStream : MemoryStream, IStream
    {
        void IStream.Clone(out IStream ppstm) { throw new NotSupportedException(); }

        void IStream.Commit(int grfCommitFlags) { throw new NotSupportedException(); }

        void IStream.CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten) { throw new NotSupportedException(); }

        void IStream.LockRegion(long libOffset, long cb, int dwLockType) { throw new NotSupportedException(); }

        void IStream.Read(byte[] pv, int cb, IntPtr pcbRead) { throw new NotSupportedException(); }

        void IStream.Revert() { throw new NotSupportedException(); }

        void IStream.Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition) { throw new NotSupportedException(); }

        void IStream.SetSize(long libNewSize) { throw new NotSupportedException(); }

        void IStream.Stat(out STATSTG pstatstg, int grfStatFlag) { throw new NotSupportedException(); }

        void IStream.UnlockRegion(long libOffset, long cb, int dwLockType) { throw new NotSupportedException(); }

        void IStream.Write(byte[] pv, int cb, IntPtr pcbWritten) { throw new NotSupportedException(); }
    }
}
