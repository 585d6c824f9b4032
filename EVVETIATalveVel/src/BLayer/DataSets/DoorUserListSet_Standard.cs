namespace EVVETIA.TalveVel.BLayer
{
    using System.Data;

    /// <summary>
    /// The "Table" table of DoorUserListSet_Standard (see there).
    /// </summary>
    public class DoorUserListTable : SetTable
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

        public void Add_TableRow(int DOORID, long USERPIN, string USERNAME, int USERTYPEID, string USERTYPE, byte USERPROPERTIES, int SERVICEUSEREXPIRY, string SERVICEUSEREXPIRYTEXT)
        {
            this.Rows.Add(null, DOORID, USERPIN, USERNAME, USERTYPEID, USERTYPE, USERPROPERTIES, SERVICEUSEREXPIRY, SERVICEUSEREXPIRYTEXT);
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
    }
}
