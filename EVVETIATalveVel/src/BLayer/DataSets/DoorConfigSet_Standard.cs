namespace EVVETIA.TalveVel.BLayer
{
    using System.Data;

    /// <summary>
    /// Standard door configuration (CFG&lt;lockId&gt; store, one row) and the site list of the Standard
    /// import (every door). Columns are in the order UCImportFrom_Standard.ExchangeData passes its
    /// 17 values; the upload line's fields follow the lock's config record (see LockInterface_Standard
    /// config send/reply), which gives each value's meaning. LockConfig_Standard.MapFromDBStore reads
    /// 14 of them by name. DOORID/DOORNAME/DOORGROUPNAME/DIRTY carry the DoorListSet names, so the
    /// site list XML also reads as a door list (LOCKTYPEID is left out: null reads as 0 = Multiple).
    /// </summary>
    public class DoorConfigSet_Standard : TypedTableSet<DoorConfigSet_Standard._TableDataTable>
    {
        public class _TableDataTable : TypedTable<_TableRow>
        {
            public _TableDataTable()
            {
                Col<string>("DOORNAME");
                Col<int>("UNLOCKTIME");
                Col<int>("TAMPERCOUNT");
                Col<int>("BUZZERVOL");
                Col<int>("TAMPERTIME");
                Col<bool>("LATCHHOLDBACKENABLED");
                Col<bool>("REMOTEUNLOCK");
                Col<string>("DOORGROUPNAME");
                Col<bool>("DIRTY");
                Col<int>("DOORID");
                Col<uint>("AUDITEVENTS");
                Col<int>("LOCKFUNCTIONTYPEID");
                Col<bool>("PASSAGEMODEENABLED");
                Col<int>("MANUALPASSAGEMODEDURATION");
                Col<string>("LOCKFUNCTIONTYPE");
                Col<int>("PINLENGTH");
                Col<int>("LOCKTYPE");
            }

            protected override _TableRow CreateRow(DataRowBuilder builder)
            {
                return new _TableRow(builder);
            }

            public void Add_TableRow(string DOORNAME, int UNLOCKTIME, int TAMPERCOUNT, int BUZZERVOL, int TAMPERTIME, bool LATCHHOLDBACKENABLED, bool REMOTEUNLOCK, string DOORGROUPNAME, bool DIRTY, int DOORID, uint AUDITEVENTS, int LOCKFUNCTIONTYPEID, bool PASSAGEMODEENABLED, int MANUALPASSAGEMODEDURATION, string LOCKFUNCTIONTYPE, int PINLENGTH, int LOCKTYPE)
            {
                this.Rows.Add(DOORNAME, UNLOCKTIME, TAMPERCOUNT, BUZZERVOL, TAMPERTIME, LATCHHOLDBACKENABLED, REMOTEUNLOCK, DOORGROUPNAME, DIRTY, DOORID, AUDITEVENTS, LOCKFUNCTIONTYPEID, PASSAGEMODEENABLED, MANUALPASSAGEMODEDURATION, LOCKFUNCTIONTYPE, PINLENGTH, LOCKTYPE);
            }
        }

        public class _TableRow : TypedRow
        {
            internal _TableRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>upload field 13 (importer variable sUserCode)</summary>
            public string DOORNAME
            {
                get { return this.Get<string>("DOORNAME"); }
            }

            /// <summary>upload field 4 (nUserCode)</summary>
            public int UNLOCKTIME
            {
                get { return this.Get<int>("UNLOCKTIME"); }
            }

            /// <summary>upload field 6 (nMasterCode)</summary>
            public int TAMPERCOUNT
            {
                get { return this.Get<int>("TAMPERCOUNT"); }
            }

            /// <summary>upload field 7 (nPenaltyCode)</summary>
            public int BUZZERVOL
            {
                get { return this.Get<int>("BUZZERVOL"); }
            }

            /// <summary>upload field 5 (nManagerCode)</summary>
            public int TAMPERTIME
            {
                get { return this.Get<int>("TAMPERTIME"); }
            }

            /// <summary>upload field 15 (bUsingLockoutKeypad)</summary>
            public bool LATCHHOLDBACKENABLED
            {
                get { return this.Get<bool>("LATCHHOLDBACKENABLED"); }
            }

            /// <summary>upload field 10 (bExpired)</summary>
            public bool REMOTEUNLOCK
            {
                get { return this.Get<bool>("REMOTEUNLOCK"); }
            }

            /// <summary>upload field 12 (sDataTime)</summary>
            public string DOORGROUPNAME
            {
                get { return this.Get<string>("DOORGROUPNAME"); }
            }

            /// <summary>upload field 8 (nLockId): the lock ID, key of the CFG store</summary>
            public int DOORID
            {
                get { return this.Get<int>("DOORID"); }
            }

            /// <summary>upload field 9 (uFirmwareVersion): 32-bit audit event mask</summary>
            public uint AUDITEVENTS
            {
                get { return this.Get<uint>("AUDITEVENTS"); }
            }

            /// <summary>BHMA value of upload field 11</summary>
            public int LOCKFUNCTIONTYPEID
            {
                get { return this.Get<int>("LOCKFUNCTIONTYPEID"); }
            }

            /// <summary>upload field 1 (bIsLocked): user passage E/D</summary>
            public bool PASSAGEMODEENABLED
            {
                get { return this.Get<bool>("PASSAGEMODEENABLED"); }
            }

            /// <summary>upload field 0 (nDoorID): passage hours</summary>
            public int MANUALPASSAGEMODEDURATION
            {
                get { return this.Get<int>("MANUALPASSAGEMODEDURATION"); }
            }

            /// <summary>upload field 3 (nLockCode)</summary>
            public int PINLENGTH
            {
                get { return this.Get<int>("PINLENGTH"); }
            }

            /// <summary>upload field 16, Std lock type numbering 8-12 (StdValToLockType); may be null</summary>
            public int LOCKTYPE
            {
                get { return this.Get<int>("LOCKTYPE"); }
            }

            public bool IsLOCKTYPENull()
            {
                return this.IsNull("LOCKTYPE");
            }
        }
    }
}
