namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Door list of the site (door tree, FormDoorConfig). Read by UCDoorsTree.PopulateDoorsTree:
    /// DOORGROUPNAME/DOORNAME/DOORID, DIRTY chooses the NeedsProgramming icon, a null LOCKTYPEID
    /// counts as 0 (DBLOCKTYPES). DOORGROUPID is read only by Enterprise/FIPS.
    /// </summary>
    public class DoorListSet : TypedTableSet<DoorListSet._TableDataTable>
    {
        public class _TableDataTable : SetTable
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
        }
    }
}
