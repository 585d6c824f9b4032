namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// CA certificates (GCA store) sent to FIPS locks by LockInterface_FIPS.
    /// </summary>
    public class CACertsSet : TypedTableSet<CACertsSet._TableDataTable>
    {
        [Serializable]
        public class _TableDataTable : TypedTable<_TableRow>
        {
            public _TableDataTable()
            {
                Col<long>("ISSUERID");
                Col<string>("ISSUERNAME");
                Col<byte[]>("ISSUERPUBLICKEY");
                Col<byte[]>("ISSUERNAMESHA1HASH");
            }

            protected _TableDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            protected override _TableRow CreateRow(DataRowBuilder builder)
            {
                return new _TableRow(builder);
            }

            public _TableRow Add_TableRow(long ISSUERID, string ISSUERNAME, byte[] ISSUERPUBLICKEY, byte[] ISSUERNAMESHA1HASH)
            {
                return this.AddRowValues(ISSUERID, ISSUERNAME, ISSUERPUBLICKEY, ISSUERNAMESHA1HASH);
            }
        }

        public class _TableRow : TypedRow
        {
            internal _TableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long ISSUERID
            {
                get { return this.Get<long>("ISSUERID"); }
                set { this.Set("ISSUERID", value); }
            }

            public string ISSUERNAME
            {
                get { return this.Get<string>("ISSUERNAME"); }
                set { this.Set("ISSUERNAME", value); }
            }

            public byte[] ISSUERPUBLICKEY
            {
                get { return this.Get<byte[]>("ISSUERPUBLICKEY"); }
                set { this.Set("ISSUERPUBLICKEY", value); }
            }

            public byte[] ISSUERNAMESHA1HASH
            {
                get { return this.Get<byte[]>("ISSUERNAMESHA1HASH"); }
                set { this.Set("ISSUERNAMESHA1HASH", value); }
            }
        }
    }
}
