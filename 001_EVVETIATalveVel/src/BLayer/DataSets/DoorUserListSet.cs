namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// FIPS/Enterprise user list of a door (MsgSetUsersRequest, LockInterface_FIPS.SendUsers, the
    /// UCViewDoor_* users grid). CardData is 50 hex characters.
    /// </summary>
    public class DoorUserListSet : TypedTableSet<DoorUserListSet._TableDataTable>
    {
        [Serializable]
        public class _TableDataTable : TypedTable<_TableRow>
        {
            public _TableDataTable()
            {
                Col<int>("DOORID");
                Col<int>("USERID");
                Col<string>("FIRSTNAME");
                Col<string>("LASTNAME");
                Col<string>("USERPIN");
                Col<int>("USERTYPEID");
                Col<string>("UserType");
                Col<DateTime>("VALIDFROM");
                Col<DateTime>("VALIDTO");
                Col<int>("CARDCOUNT");
                Col<int>("TEMPCARDCOUNT");
                Col<DateTime>("TEMPCARDEXPIRY");
                Col<int>("CARDTYPEID");
                Col<string>("CardType");
                Col<string>("CardData");
                Col<string>("SUBJECTNAME");
                Col<DateTime>("CREATIONDATE");
                Col<long>("CACISSUERID");
                Col<int>("ASSURANCELEVELCAPABILITY");
                Col<int>("FIRSTAUTHORIZED");
                Col<int>("OVERRIDEHOLYDAY");
                Col<int>("OVERRIDEPRIVACY");
                Col<string>("SCHEDULELIST");
                Col<int>("SERVICEUSEREXPIRY");
                Col<bool>("PINONLY");
            }

            protected _TableDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            protected override _TableRow CreateRow(DataRowBuilder builder)
            {
                return new _TableRow(builder);
            }

            public _TableRow Add_TableRow(int DOORID, int USERID, string FIRSTNAME, string LASTNAME, string USERPIN, int USERTYPEID, string UserType, DateTime VALIDFROM, DateTime VALIDTO, int CARDCOUNT, int TEMPCARDCOUNT, DateTime TEMPCARDEXPIRY, int CARDTYPEID, string CardType, string CardData, string SUBJECTNAME, DateTime CREATIONDATE, long CACISSUERID, int ASSURANCELEVELCAPABILITY, int FIRSTAUTHORIZED, int OVERRIDEHOLYDAY, int OVERRIDEPRIVACY, string SCHEDULELIST, int SERVICEUSEREXPIRY, bool PINONLY)
            {
                return this.AddRowValues(DOORID, USERID, FIRSTNAME, LASTNAME, USERPIN, USERTYPEID, UserType, VALIDFROM, VALIDTO, CARDCOUNT, TEMPCARDCOUNT, TEMPCARDEXPIRY, CARDTYPEID, CardType, CardData, SUBJECTNAME, CREATIONDATE, CACISSUERID, ASSURANCELEVELCAPABILITY, FIRSTAUTHORIZED, OVERRIDEHOLYDAY, OVERRIDEPRIVACY, SCHEDULELIST, SERVICEUSEREXPIRY, PINONLY);
            }
        }

        public class _TableRow : TypedRow
        {
            internal _TableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int DOORID
            {
                get { return this.Get<int>("DOORID"); }
                set { this.Set("DOORID", value); }
            }

            public int USERID
            {
                get { return this.Get<int>("USERID"); }
                set { this.Set("USERID", value); }
            }

            public string FIRSTNAME
            {
                get { return this.Get<string>("FIRSTNAME"); }
                set { this.Set("FIRSTNAME", value); }
            }

            public string LASTNAME
            {
                get { return this.Get<string>("LASTNAME"); }
                set { this.Set("LASTNAME", value); }
            }

            public string USERPIN
            {
                get { return this.Get<string>("USERPIN"); }
                set { this.Set("USERPIN", value); }
            }

            public int USERTYPEID
            {
                get { return this.Get<int>("USERTYPEID"); }
                set { this.Set("USERTYPEID", value); }
            }

            public string UserType
            {
                get { return this.Get<string>("UserType"); }
                set { this.Set("UserType", value); }
            }

            public DateTime VALIDFROM
            {
                get { return this.Get<DateTime>("VALIDFROM"); }
                set { this.Set("VALIDFROM", value); }
            }

            public DateTime VALIDTO
            {
                get { return this.Get<DateTime>("VALIDTO"); }
                set { this.Set("VALIDTO", value); }
            }

            public int CARDCOUNT
            {
                get { return this.Get<int>("CARDCOUNT"); }
                set { this.Set("CARDCOUNT", value); }
            }

            public int TEMPCARDCOUNT
            {
                get { return this.Get<int>("TEMPCARDCOUNT"); }
                set { this.Set("TEMPCARDCOUNT", value); }
            }

            public DateTime TEMPCARDEXPIRY
            {
                get { return this.Get<DateTime>("TEMPCARDEXPIRY"); }
                set { this.Set("TEMPCARDEXPIRY", value); }
            }

            public int CARDTYPEID
            {
                get { return this.Get<int>("CARDTYPEID"); }
                set { this.Set("CARDTYPEID", value); }
            }

            public string CardType
            {
                get { return this.Get<string>("CardType"); }
                set { this.Set("CardType", value); }
            }

            public string CardData
            {
                get { return this.Get<string>("CardData"); }
                set { this.Set("CardData", value); }
            }

            public string SUBJECTNAME
            {
                get { return this.Get<string>("SUBJECTNAME"); }
                set { this.Set("SUBJECTNAME", value); }
            }

            public DateTime CREATIONDATE
            {
                get { return this.Get<DateTime>("CREATIONDATE"); }
                set { this.Set("CREATIONDATE", value); }
            }

            public long CACISSUERID
            {
                get { return this.Get<long>("CACISSUERID"); }
                set { this.Set("CACISSUERID", value); }
            }

            public int ASSURANCELEVELCAPABILITY
            {
                get { return this.Get<int>("ASSURANCELEVELCAPABILITY"); }
                set { this.Set("ASSURANCELEVELCAPABILITY", value); }
            }

            public int FIRSTAUTHORIZED
            {
                get { return this.Get<int>("FIRSTAUTHORIZED"); }
                set { this.Set("FIRSTAUTHORIZED", value); }
            }

            public int OVERRIDEHOLYDAY
            {
                get { return this.Get<int>("OVERRIDEHOLYDAY"); }
                set { this.Set("OVERRIDEHOLYDAY", value); }
            }

            public int OVERRIDEPRIVACY
            {
                get { return this.Get<int>("OVERRIDEPRIVACY"); }
                set { this.Set("OVERRIDEPRIVACY", value); }
            }

            public string SCHEDULELIST
            {
                get { return this.Get<string>("SCHEDULELIST"); }
                set { this.Set("SCHEDULELIST", value); }
            }

            public int SERVICEUSEREXPIRY
            {
                get { return this.Get<int>("SERVICEUSEREXPIRY"); }
                set { this.Set("SERVICEUSEREXPIRY", value); }
            }

            public bool PINONLY
            {
                get { return this.Get<bool>("PINONLY"); }
                set { this.Set("PINONLY", value); }
            }
        }
    }
}
