namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// The "Table" table of DoorAuditInfoSet_Standard (see there).
    /// </summary>
    public class DoorAuditInfoTable : SetTable
    {
        public DoorAuditInfoTable()
        {
            Col<uint>("LOCKID");
            Col<uint>("AUDITTIME");
            Col<uint>("EVENTTIME");
            Col<uint>("LOCKEVENTID");
            Col<uint>("PIN");
        }

        public void Add_TableRow(uint LOCKID, uint AUDITTIME, uint EVENTTIME, uint LOCKEVENTID, uint PIN)
        {
            this.Rows.Add(LOCKID, AUDITTIME, EVENTTIME, LOCKEVENTID, PIN);
        }
    }

    /// <summary>
    /// Standard audit events of one lock read: written by LockInterface_Standard.SaveAuditEvents as
    /// Add_TableRow(LockID, audit time, 4-byte event time, 1-byte event ID, PIN), read by
    /// UCImportFrom_Standard (EVENTTIME as 8 hex digits, LOCKEVENTID as index of the event texts)
    /// and UCDoorsTree_Standard (LOCKID). The table class is the namespace-level DoorAuditInfoTable,
    /// because LockInterface_Standard casts Tables[0] to it.
    /// </summary>
    public class DoorAuditInfoSet_Standard : TypedTableSet<DoorAuditInfoTable>
    {
    }
}
