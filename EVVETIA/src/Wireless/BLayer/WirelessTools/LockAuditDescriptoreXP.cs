using System;
using System.Runtime.InteropServices;
using EVVETIA.GEN.Tools;   // Needed for StringValue extension method

namespace EVVETIA.Wireless.BLayer.WirelessTools
{
    /// <summary>
    /// Structure used to hold audit entry information specific to eXP lock (Wireless V4 toolkit)
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct LockAuditDescriptoreXP
    {
        // Declare global variable to be used by the structure.
        public const int AUDIT_CREDENTIALID_SIZE = 7;

        /// <summary>
        /// Each offset is set explicitly so the fields match the eXP driver structure whatever
        /// their order in the source.
        /// </summary>
        [FieldOffset(0)]
        public uint Timestamp;          // UTC with UNIX Epoch timestamp value.  This is a 32-bit integer whose value is the number of seconds that have elapsed since 12:00(midnight) Jan 1, 1970 in Universal Time (UTC, a.k.a. GMT)
        [FieldOffset(4)]
        public Int32 SeqNb;             // This is the sequence number of the transmission to a specific lock. The sequence number is incremented by p995rf.dll after each transmitted command or audit upload, and normally should not need to be changed by the application. Note that a lock may have a different sequence number to one or more other locks. If an application changes the sequence number of a lock, it will typically be increased by one relative to the highest number seen from that lock, as given by the audit trail transmission status.
        [FieldOffset(8)]
        public Int32 TransactionId;     // Transaction ID.  If this is -1 it is ignored.
        /// <summary>
        /// The two one-byte codes sit at 12 and 13, and offsets 14 and 15 are padding.
        /// </summary>
        [FieldOffset(12)]
        public byte EventCode;          // This byte is set to one of the EVENT_? codes that identified the kind of event that was posted by the lock to the audit trail.
        [FieldOffset(13)]
        public byte ReasonCode;         // This byte is set to one of the UNLOCK_? or NOACCESS_? codes stored with the audit trail event, or zero if the event was not related to an unlock attempt (such as RESET code entry).
        /// <summary>
        /// CredentialId starts at 16, not right after ReasonCode at 14, to match the driver's
        /// alignment. With 7 bytes it runs through offset 22, so this record is laid out
        /// differently from the other two audit descriptors.
        /// </summary>
        [FieldOffset(16)]  // Offset bumped up from 14 to 16 to keep byte-alignment with eXP t1923endf.dll structure
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = AUDIT_CREDENTIALID_SIZE, ArraySubType = UnmanagedType.U1)]
        public byte[] CredentialId;     // CredentialId is the ID bytes of the keycard given, if any, or of the first credential if more than one was used.  Root keycard IDs will always be returned with the special encoding but will not always be the actual root keycard ID.  Also, if the root keycard ID is '123/4567' then versions of the DLL prior to 1.3.0.100 would return '123/0' to the application.  Row codes and room numbers are returned MSB-justified in this field.  However, if the keycard is an extended-length type that holds 13 bytes of data, the first 6 bytes are the 48-bit row code and the remainder of the field is filled with the room number.
    }
}
