namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// The FIPS data store: the encrypted file store of DBStore.
    /// </summary>
    class DBStore_FIPS : DBStore
    {
        public DBStore_FIPS(EPLEX.BLayer.EPLEXTools.ConduitRemoting datatype)
            : base(datatype)
        {
        }
    }
}
