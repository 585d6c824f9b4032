namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// Site-wide keys (GK store): the DESFire key halves and the master credential
    /// (LockConfig_FIPS, LockConfig_Enterprise).
    /// </summary>
    public class SharedGlobalKeySet : TypedTableSet<SharedGlobalKeySet._TableDataTable>
    {
        [Serializable]
        public class _TableDataTable : TypedTable<_TableRow>
        {
            public _TableDataTable()
            {
                Col<string>("INTERNALCODE");
                Col<string>("EXTERNALCODE");
                Col<int>("MasterCredential");
                Col<bool>("OpLevel3RemoteCmdEnabled");
                Col<bool>("OpLevel3RemoteEmergencyShutdownEnabled");
            }

            protected _TableDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            protected override _TableRow CreateRow(DataRowBuilder builder)
            {
                return new _TableRow(builder);
            }

            public _TableRow Add_TableRow(string INTERNALCODE, string EXTERNALCODE, int MasterCredential, bool OpLevel3RemoteCmdEnabled, bool OpLevel3RemoteEmergencyShutdownEnabled)
            {
                return this.AddRowValues(INTERNALCODE, EXTERNALCODE, MasterCredential, OpLevel3RemoteCmdEnabled, OpLevel3RemoteEmergencyShutdownEnabled);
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
                set { this.Set("INTERNALCODE", value); }
            }

            public string EXTERNALCODE
            {
                get { return this.Get<string>("EXTERNALCODE"); }
                set { this.Set("EXTERNALCODE", value); }
            }

            public int MasterCredential
            {
                get { return this.Get<int>("MasterCredential"); }
                set { this.Set("MasterCredential", value); }
            }

            public bool OpLevel3RemoteCmdEnabled
            {
                get { return this.Get<bool>("OpLevel3RemoteCmdEnabled"); }
                set { this.Set("OpLevel3RemoteCmdEnabled", value); }
            }

            public bool OpLevel3RemoteEmergencyShutdownEnabled
            {
                get { return this.Get<bool>("OpLevel3RemoteEmergencyShutdownEnabled"); }
                set { this.Set("OpLevel3RemoteEmergencyShutdownEnabled", value); }
            }

            public bool IsINTERNALCODENull()
            {
                return this.IsNull("INTERNALCODE");
            }

            public void SetINTERNALCODENull()
            {
                this["INTERNALCODE"] = DBNull.Value;
            }

            public bool IsEXTERNALCODENull()
            {
                return this.IsNull("EXTERNALCODE");
            }

            public void SetEXTERNALCODENull()
            {
                this["EXTERNALCODE"] = DBNull.Value;
            }

            public bool IsOpLevel3RemoteCmdEnabledNull()
            {
                return this.IsNull("OpLevel3RemoteCmdEnabled");
            }

            public void SetOpLevel3RemoteCmdEnabledNull()
            {
                this["OpLevel3RemoteCmdEnabled"] = DBNull.Value;
            }

            public bool IsOpLevel3RemoteEmergencyShutdownEnabledNull()
            {
                return this.IsNull("OpLevel3RemoteEmergencyShutdownEnabled");
            }

            public void SetOpLevel3RemoteEmergencyShutdownEnabledNull()
            {
                this["OpLevel3RemoteEmergencyShutdownEnabled"] = DBNull.Value;
            }
        }
    }
}
