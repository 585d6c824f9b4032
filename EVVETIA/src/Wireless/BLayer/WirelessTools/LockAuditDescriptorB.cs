using System;
using System.Runtime.InteropServices;
using EVVETIA.GEN.Tools;   // Needed for StringValue extension method

namespace EVVETIA.Wireless.BLayer.WirelessTools
{
    /// <summary>
    /// Structure used to hold audit entry information
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LockAuditDescriptorB
    {
        // Declare global variable to be used by the structure.
        public const int AUDIT_CREDENTIALID_SIZE = 7;

        /// <summary>
        /// Same layout as LockAuditDescriptor, with the bytes packed and CredentialId at offset 14.
        /// Keep the fields in this order, because the driver reads the record by position.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public uint Timestamp;          // UTC with UNIX Epoch timestamp value.  This is a 32-bit integer whose value is the number of seconds that have elapsed since 12:00(midnight) Jan 1, 1970 in Universal Time (UTC, a.k.a. GMT)
        /// <summary>
        /// SeqNb and TransactionId are 4 bytes each, so EventCode lands at 12 and ReasonCode at 13.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 SeqNb;             // This is the sequence number of the transmission to a specific lock. The sequence number is incremented by p995rf.dll after each transmitted command or audit upload, and normally should not need to be changed by the application. Note that a lock may have a different sequence number to one or more other locks. If an application changes the sequence number of a lock, it will typically be increased by one relative to the highest number seen from that lock, as given by the audit trail transmission status.
        [MarshalAs(UnmanagedType.I4)]
        public Int32 TransactionId;     // Transaction ID.  If this is -1 it is ignored.
        [MarshalAs(UnmanagedType.I1)]
        public byte EventCode;          // This byte is set to one of the EVENT_? codes that identified the kind of event that was posted by the lock to the audit trail.
        [MarshalAs(UnmanagedType.I1)]
        public byte ReasonCode;         // This byte is set to one of the UNLOCK_? or NOACCESS_? codes stored with the audit trail event, or zero if the event was not related to an unlock attempt (such as RESET code entry).
        /// <summary>
        /// The 7-byte array takes up offsets 14 through 20, making the packed record 21 bytes long.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = AUDIT_CREDENTIALID_SIZE)]
        public byte[] CredentialId;     // CredentialId is the ID bytes of the keycard given, if any, or of the first credential if more than one was used.  Root keycard IDs will always be returned with the special encoding but will not always be the actual root keycard ID.  Also, if the root keycard ID is '123/4567' then versions of the DLL prior to 1.3.0.100 would return '123/0' to the application.  Row codes and room numbers are returned MSB-justified in this field.  However, if the keycard is an extended-length type that holds 13 bytes of data, the first 6 bytes are the 48-bit row code and the remainder of the field is filled with the room number.
    }
}
