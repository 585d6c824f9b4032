namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// CA certificates (GCA store) sent to FIPS locks by LockInterface_FIPS.
    /// </summary>
    public class CACertsSet : TypedTableSet<CACertsSet._TableDataTable>
    {
        public class _TableDataTable : SetTable
        {
            public _TableDataTable()
            {
                Col<long>("ISSUERID");
                Col<string>("ISSUERNAME");
                Col<byte[]>("ISSUERPUBLICKEY");
                Col<byte[]>("ISSUERNAMESHA1HASH");
            }
        }
    }
}
