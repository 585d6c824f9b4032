/*
 * Defines the single-purpose table of site-wide key and credential settings, with typed accessors.
 * It also has Is...Null checks for the columns whose stored value may be missing. Callers test
 * those checks before reading the matching property. MasterCredential has no such check.
 */
namespace EVVETIA.TalveVel.BLayer
{
    using System.Data;

    /// <summary>
    /// Site-wide keys (GK store): the DESFire key halves and the master credential
    /// (LockConfig_FIPS, LockConfig_Enterprise).
    /// </summary>
    public class SharedGlobalKeySet : TypedTableSet<SharedGlobalKeySet._TableDataTable>
    {
        public class _TableDataTable : TypedTable<_TableRow>
        {
            public _TableDataTable()
            {
                // INTERNALCODE and EXTERNALCODE are held as strings, and the code here never
                // parses them.
                Col<string>("INTERNALCODE");
                Col<string>("EXTERNALCODE");
                Col<int>("MasterCredential");
                // The two OpLevel3 flags are bool columns. They can also be null, which the
                // Is...Null methods below detect.
                Col<bool>("OpLevel3RemoteCmdEnabled");
                Col<bool>("OpLevel3RemoteEmergencyShutdownEnabled");
            }

            protected override _TableRow CreateRow(DataRowBuilder builder)
            {
                return new _TableRow(builder);
            }
        }

        public class _TableRow : TypedRow
        {
            internal _TableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string INTERNALCODE
            {
                get { return this.Get<string>("INTERNALCODE"); }
            }

            public string EXTERNALCODE
            {
                get { return this.Get<string>("EXTERNALCODE"); }
            }

            public int MasterCredential
            {
                get { return this.Get<int>("MasterCredential"); }
            }

            public bool OpLevel3RemoteCmdEnabled
            {
                get { return this.Get<bool>("OpLevel3RemoteCmdEnabled"); }
            }

            public bool OpLevel3RemoteEmergencyShutdownEnabled
            {
                get { return this.Get<bool>("OpLevel3RemoteEmergencyShutdownEnabled"); }
            }

            /// <summary>
            /// These methods test the stored value with DataRow.IsNull by column name, so they work
            /// even when the typed property cannot convert the value.
            /// </summary>
            public bool IsINTERNALCODENull()
            {
                return this.IsNull("INTERNALCODE");
            }

            public bool IsEXTERNALCODENull()
            {
                return this.IsNull("EXTERNALCODE");
            }

            public bool IsOpLevel3RemoteCmdEnabledNull()
            {
                return this.IsNull("OpLevel3RemoteCmdEnabled");
            }

            public bool IsOpLevel3RemoteEmergencyShutdownEnabledNull()
            {
                return this.IsNull("OpLevel3RemoteEmergencyShutdownEnabled");
            }
        }
    }
}
