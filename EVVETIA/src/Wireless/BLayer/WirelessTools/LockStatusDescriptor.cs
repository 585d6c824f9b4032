using System.Runtime.InteropServices;
using EVVETIA.GEN.Tools;   // Needed for StringValue extension method

namespace EVVETIA.Wireless.BLayer.WirelessTools
{
    /// <summary>
    /// Structure used to hold GetLockStatus() output for 
    /// Gen1 and Wireless V3 locks
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct LockStatusDescriptor
    {
        // General
        [FieldOffset(0)]
        public int LockID;
        /// <summary>
        /// This field shares offset 0 with LockID, and ConfigTimestamp shares offset 4 with
        /// PublicKeyTimestamp. Each pair reads the same four bytes, so a write to one member
        /// changes the other.
        /// </summary>
        [FieldOffset(0)]
        public uint PolicyTimestamp;
        [FieldOffset(4)]
        public uint ConfigTimestamp;
        [FieldOffset(4)]
        public uint PublicKeyTimestamp;
        [FieldOffset(8)]
        public uint HRLTimestamp;
        /// <summary>
        /// A 7-byte buffer at offset 12, directly after HRLTimestamp (bytes 8 to 11).
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        [FieldOffset(12)]
        public byte[] buf;
    }
}
