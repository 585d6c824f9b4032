namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// Door list of the site (door tree, FormDoorConfig). Read by UCDoorsTree.PopulateDoorsTree:
    /// DOORGROUPNAME/DOORNAME/DOORID, DIRTY chooses the NeedsProgramming icon, a null LOCKTYPEID
    /// counts as 0 (DBLOCKTYPES). DOORGROUPID is read only by Enterprise/FIPS.
    /// </summary>
    public class DoorListSet : TypedTableSet<DoorListSet._TableDataTable>
    {
        [Serializable]
        public class _TableDataTable : TypedTable<_TableRow>
        {
            public _TableDataTable()
            {
                Col<int>("DOORID");
                Col<int>("DOORGROUPID");
                Col<string>("DOORGROUPNAME");
                Col<string>("DOORNAME");
                Col<bool>("DIRTY");
                Col<int>("LOCKTYPEID");
            }

            protected _TableDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            protected override _TableRow CreateRow(DataRowBuilder builder)
            {
                return new _TableRow(builder);
            }

            public _TableRow Add_TableRow(int DOORID, int DOORGROUPID, string DOORGROUPNAME, string DOORNAME, bool DIRTY, int LOCKTYPEID)
            {
                return this.AddRowValues(DOORID, DOORGROUPID, DOORGROUPNAME, DOORNAME, DIRTY, LOCKTYPEID);
            }
        }

        public class _TableRow : TypedRow
        {
            internal _TableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int DOORID
            {
                get { return this.Get<int>("DOORID"); }
                set { this.Set("DOORID", value); }
            }

            public int DOORGROUPID
            {
                get { return this.Get<int>("DOORGROUPID"); }
                set { this.Set("DOORGROUPID", value); }
            }

            public string DOORGROUPNAME
            {
                get { return this.Get<string>("DOORGROUPNAME"); }
                set { this.Set("DOORGROUPNAME", value); }
            }

            public string DOORNAME
            {
                get { return this.Get<string>("DOORNAME"); }
                set { this.Set("DOORNAME", value); }
            }

            public bool DIRTY
            {
                get { return this.Get<bool>("DIRTY"); }
                set { this.Set("DIRTY", value); }
            }

            public int LOCKTYPEID
            {
                get { return this.Get<int>("LOCKTYPEID"); }
                set { this.Set("LOCKTYPEID", value); }
            }

            public bool IsDOORGROUPIDNull()
            {
                return this.IsNull("DOORGROUPID");
            }

            public void SetDOORGROUPIDNull()
            {
                this["DOORGROUPID"] = DBNull.Value;
            }

            public bool IsLOCKTYPEIDNull()
            {
                return this.IsNull("LOCKTYPEID");
            }

            public void SetLOCKTYPEIDNull()
            {
                this["LOCKTYPEID"] = DBNull.Value;
            }
        }
    }
}
