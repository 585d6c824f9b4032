/*
 * Wraps one DBStore chosen at construction and forwards reading, initialising, saving and the
 * table, name, compression and data type settings to it. Callers either use the forwarding members
 * or take the inner store from DataStore and work on it directly; both act on the same object.
 */
using System.Data;

using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel.BLayer
{
    public class DBStore_Enterprise
    {
        public enum eDBStoreType { FileStore, SQLDb};
        protected eDBStoreType m_eUseDirectConnectToDatabase;

        /// <summary>
        /// Set only by whichever constructor runs and never replaced afterwards, so every
        /// forwarding member below reaches the same store.
        /// </summary>
        private DBStore m_DBStore = null;

        /// <summary>
        /// Always builds the XML file store, handing it the encryption choice.
        /// </summary>
        public DBStore_Enterprise(ConduitRemoting datatype,
                                bool UseEncryption)
        {
            m_DBStore = new DBStore_EnterpriseXML(datatype, UseEncryption);
        }

        /// <summary>
        /// FileStore picks the XML store; any other value, such as SQLDb, picks the SQL store.
        /// </summary>
        public DBStore_Enterprise(ConduitRemoting datatype, eDBStoreType aDBStoreType)
        {
            if (aDBStoreType == eDBStoreType.FileStore)
            {
                m_DBStore = new DBStore_EnterpriseXML(datatype);
            }
            else
            {
                m_DBStore = new DBStore_EnterpriseSQL(datatype);
            }
        }

        public DBStore_Enterprise(ConduitRemoting datatype)
        {
            // default to FileStore

            m_DBStore = new DBStore_EnterpriseXML(datatype);
        }

        //*************************** Read From Database **********************************/
        public bool Read()
        {
            return m_DBStore.Read();
        }
        public bool Init()
        {
            return m_DBStore.Init();
        }
        public bool Save()
        {
            return m_DBStore.Save();
        }

        /// <summary>
        /// Exposes the inner store itself, for calls such as FileExist that this wrapper does not
        /// forward.
        /// </summary>
        public DBStore DataStore
        {
            get { return m_DBStore; }
        }
        public System.Data.DataTable DBTable
        {
            get { return m_DBStore.DBTable; }
            set { m_DBStore.DBTable = value; }
        }
        public string DBName
        {
            get { return m_DBStore.DBName; }
            set { m_DBStore.DBName = value; }
        }
        public bool UseCompression
        {
            get { return m_DBStore.UseCompression; }
            set { m_DBStore.UseCompression = value; }
        }
        public ConduitRemoting MUDataType
        {
            get { return m_DBStore.MUDataType; }
            set { m_DBStore.MUDataType = value; }
        }
    }

}
