namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// The Enterprise file store: the encrypted file store of DBStore.
    /// </summary>
    class DBStore_EnterpriseXML : DBStore
    {
        public DBStore_EnterpriseXML(EPLEX.BLayer.EPLEXTools.ConduitRemoting datatype, bool UseEncryption)
            : base(datatype, UseEncryption)
        {
        }

        public DBStore_EnterpriseXML(EPLEX.BLayer.EPLEXTools.ConduitRemoting datatype)
            : base(datatype)
        {
        }
    }

    /// <summary>
    /// The store chosen by DBStore_Enterprise.eDBStoreType.SQLDb. No database server is part of
    /// this program, so it keeps its tables in the same files as the file store.
    /// </summary>
    class DBStore_EnterpriseSQL : DBStore_EnterpriseXML
    {
        public DBStore_EnterpriseSQL(EPLEX.BLayer.EPLEXTools.ConduitRemoting datatype)
            : base(datatype)
        {
        }
    }
}
