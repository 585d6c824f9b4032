namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Standard audit headers, one row per audit read (LockInterface_Standard.SaveAuditEvents
    /// Add_TableRow; UCImportFrom_Standard matches the header by AUDITTIME). LOCKMODEL may be null
    /// (Std lock type numbering 8-12).
    /// </summary>
    public class DoorAuditHeaderSet_Standard : TypedTableSet<DoorAuditHeaderSet_Standard._TableDataTable>
    {
        public class _TableDataTable : SetTable
        {
            public _TableDataTable()
            {
                Col<uint>("LOCKID");
                Col<uint>("AUDITTIME");
                Col<uint>("LOCKTIME");
                Col<uint>("BATTERYVOLTAGE");
                Col<string>("FWVERSION");
                Col<uint>("NUMEVENTS");
                Col<int>("TIMECORRECTION");
                Col<uint>("LOCKFUNCTION");
                Col<int>("LOCKMODEL");
            }

            public void Add_TableRow(uint LOCKID, uint AUDITTIME, uint LOCKTIME, uint BATTERYVOLTAGE, string FWVERSION, uint NUMEVENTS, int TIMECORRECTION, uint LOCKFUNCTION, int LOCKMODEL)
            {
                this.Rows.Add(LOCKID, AUDITTIME, LOCKTIME, BATTERYVOLTAGE, FWVERSION, NUMEVENTS, TIMECORRECTION, LOCKFUNCTION, LOCKMODEL);
            }
        }
    }
}
