namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// The "Table" table of DoorUserListSet_Standard (see there).
    /// </summary>
    [Serializable]
    public class DoorUserListTable : TypedTable<DoorUserListSet_Standard._TableRow>
    {
        public DoorUserListTable()
        {
            Col<int>("USERID");
            Col<int>("DOORID");
            Col<long>("USERPIN");
            Col<string>("USERNAME");
            Col<int>("USERTYPEID");
            Col<string>("USERTYPE");
            Col<byte>("USERPROPERTIES");
            Col<int>("SERVICEUSEREXPIRY");
            Col<string>("SERVICEUSEREXPIRYTEXT");
            DataColumn autoId = this.Columns["USERID"];
            autoId.AutoIncrement = true;
            autoId.AutoIncrementSeed = 1;
            autoId.AutoIncrementStep = 1;
        }

        protected DoorUserListTable(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        protected override DoorUserListSet_Standard._TableRow CreateRow(DataRowBuilder builder)
        {
            return new DoorUserListSet_Standard._TableRow(builder);
        }

        public DoorUserListSet_Standard._TableRow Add_TableRow(int DOORID, long USERPIN, string USERNAME, int USERTYPEID, string USERTYPE, byte USERPROPERTIES, int SERVICEUSEREXPIRY, string SERVICEUSEREXPIRYTEXT)
        {
            return this.AddRowValues(null, DOORID, USERPIN, USERNAME, USERTYPEID, USERTYPE, USERPROPERTIES, SERVICEUSEREXPIRY, SERVICEUSEREXPIRYTEXT);
        }
    }

    /// <summary>
    /// Standard user list of a door: written by UCImportFrom_Standard (Add_TableRow), sent to the lock
    /// by LockInterface_Standard.SendAllUsers (USERID, USERPIN, USERTYPEID, USERPROPERTIES,
    /// SERVICEUSEREXPIRY). USERID has no Add_TableRow argument: it is an AutoIncrement column
    /// (1, 2, 3 ... per list), the user slot number sent to the lock. The table class is the
    /// namespace-level DoorUserListTable, because LockInterface_Standard casts Tables[0] to it.
    /// </summary>
    public class DoorUserListSet_Standard : TypedTableSet<DoorUserListTable>
    {
        public class _TableRow : TypedRow
        {
            internal _TableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int USERID
            {
                get { return this.Get<int>("USERID"); }
                set { this.Set("USERID", value); }
            }

            public int DOORID
            {
                get { return this.Get<int>("DOORID"); }
                set { this.Set("DOORID", value); }
            }

            public long USERPIN
            {
                get { return this.Get<long>("USERPIN"); }
                set { this.Set("USERPIN", value); }
            }

            public string USERNAME
            {
                get { return this.Get<string>("USERNAME"); }
                set { this.Set("USERNAME", value); }
            }

            public int USERTYPEID
            {
                get { return this.Get<int>("USERTYPEID"); }
                set { this.Set("USERTYPEID", value); }
            }

            public string USERTYPE
            {
                get { return this.Get<string>("USERTYPE"); }
                set { this.Set("USERTYPE", value); }
            }

            public byte USERPROPERTIES
            {
                get { return this.Get<byte>("USERPROPERTIES"); }
                set { this.Set("USERPROPERTIES", value); }
            }

            public int SERVICEUSEREXPIRY
            {
                get { return this.Get<int>("SERVICEUSEREXPIRY"); }
                set { this.Set("SERVICEUSEREXPIRY", value); }
            }

            public string SERVICEUSEREXPIRYTEXT
            {
                get { return this.Get<string>("SERVICEUSEREXPIRYTEXT"); }
                set { this.Set("SERVICEUSEREXPIRYTEXT", value); }
            }
        }
    }
}
