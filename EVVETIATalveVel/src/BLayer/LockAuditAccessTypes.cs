namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Codes of a 950 audit record that C950CommunicationProtocol tests against its access type
    /// (and LogCancelled against its access byte) to choose which fields the AUDIT.TXT log prints.
    /// A 950 reports its events as C950AuditInfo's event codes, where a keycard user is event 0
    /// (G3_950_USER). No code shows the values of the other credentials; they take codes that no
    /// 950 event uses.
    /// </summary>
    internal enum LockAuditAccessTypes : byte
    {
        KEYCARD = C950AuditInfo.G3_950_USER,
        PROX_ID = 0x20,
        PIN = 0x21,
        IR_ID = 0x22,
        iBUTTON = 0x23,
        LogPrimary = 0x24,
        ENDURA_PROX_ID = 0x30,
        ENDURA_PIN = 0x31,
        ENDURA_IR_ID = 0x32,
        ENDURA_iBUTTON = 0x33,
        ENDURA_LogPrimary = 0x34,
        ENDURA_LogSecondary = 0x35,
        ENDURA_KEYCARD = 0x36,
        ENDURA_KEYCARDLEARN = 0x37,
        LogCancelled = 0x3F,
    }
}
