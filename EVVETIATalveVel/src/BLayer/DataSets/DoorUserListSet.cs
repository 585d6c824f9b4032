/*
 * Defines the table of a door's users, one row per user, with typed accessors for the fields lock
 * programming reads. Each row carries its own DOORID. Each coded field has an int ID column next
 * to a string text column, for example USERTYPEID with UserType and CARDTYPEID with CardType. The
 * int ID is the one exposed as a property.
 */
namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.Data;

    /// <summary>
    /// FIPS/Enterprise user list of a door (MsgSetUsersRequest, LockInterface_FIPS.SendUsers, the
    /// UCViewDoor_* users grid). CardData is 50 hex characters.
    /// </summary>
    public class DoorUserListSet : TypedTableSet<DoorUserListSet._TableDataTable>
    {
        public class _TableDataTable : TypedTable<_TableRow>
        {
            public _TableDataTable()
            {
                Col<int>("DOORID");
                Col<int>("USERID");
                Col<string>("FIRSTNAME");
                Col<string>("LASTNAME");
                // USERPIN is a string column, so PINs keep any leading zeros and their exact
                // length.
                Col<string>("USERPIN");
                Col<int>("USERTYPEID");
                Col<string>("UserType");
                // VALIDFROM and VALIDTO bound the user's validity as two DateTime columns.
                // TEMPCARDEXPIRY is a separate date used with TEMPCARDCOUNT.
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
                // CACISSUERID is a long column, wider than the other int IDs, and is read through
                // Get<long>.
                Col<long>("CACISSUERID");
                Col<int>("ASSURANCELEVELCAPABILITY");
                Col<int>("FIRSTAUTHORIZED");
                // The column name is spelled OVERRIDEHOLYDAY, and lookups must use that spelling.
                Col<int>("OVERRIDEHOLYDAY");
                Col<int>("OVERRIDEPRIVACY");
                // SCHEDULELIST is one string per user, not a child table, so any list inside it is
                // kept as text.
                Col<string>("SCHEDULELIST");
                Col<int>("SERVICEUSEREXPIRY");
                Col<bool>("PINONLY");
            }

            /// <summary>
            /// The override makes the table build _TableRow instances, so its rows can be cast to
            /// the typed row.
            /// </summary>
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

            /// <summary>
            /// The properties cover only some columns. FIRSTNAME, LASTNAME, SUBJECTNAME,
            /// CREATIONDATE and similar columns are read by name.
            /// </summary>
            public int USERID
            {
                get { return this.Get<int>("USERID"); }
            }

            public string USERPIN
            {
                get { return this.Get<string>("USERPIN"); }
            }

            public int USERTYPEID
            {
                get { return this.Get<int>("USERTYPEID"); }
            }

            public DateTime VALIDFROM
            {
                get { return this.Get<DateTime>("VALIDFROM"); }
            }

            public DateTime VALIDTO
            {
                get { return this.Get<DateTime>("VALIDTO"); }
            }

            public int CARDCOUNT
            {
                get { return this.Get<int>("CARDCOUNT"); }
            }

            public int TEMPCARDCOUNT
            {
                get { return this.Get<int>("TEMPCARDCOUNT"); }
            }

            public DateTime TEMPCARDEXPIRY
            {
                get { return this.Get<DateTime>("TEMPCARDEXPIRY"); }
            }

            public int CARDTYPEID
            {
                get { return this.Get<int>("CARDTYPEID"); }
            }

            public string CardData
            {
                get { return this.Get<string>("CardData"); }
            }

            public int FIRSTAUTHORIZED
            {
                get { return this.Get<int>("FIRSTAUTHORIZED"); }
            }

            public int OVERRIDEHOLYDAY
            {
                get { return this.Get<int>("OVERRIDEHOLYDAY"); }
            }

            public int OVERRIDEPRIVACY
            {
                get { return this.Get<int>("OVERRIDEPRIVACY"); }
            }

            public string SCHEDULELIST
            {
                get { return this.Get<string>("SCHEDULELIST"); }
            }

            public int SERVICEUSEREXPIRY
            {
                get { return this.Get<int>("SERVICEUSEREXPIRY"); }
            }

            /// <summary>
            /// PINONLY is the only bool column in the table. The other flags, such as
            /// FIRSTAUTHORIZED and the overrides, are int columns.
            /// </summary>
            public bool PINONLY
            {
                get { return this.Get<bool>("PINONLY"); }
            }
        }
    }
}
