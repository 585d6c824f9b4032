/*
 * Defines a three-column table that links an event group and event ID to its description text.
 */
namespace EVVETIA.TalveVel.BLayer
{
    using System.Data;

    /// <summary>
    /// Audit event texts (LAD store), filtered by LockEventGroup in the UCViewCurrentAudit_* views.
    /// </summary>
    public class LockAuditTypesInfoSet : TypedTableSet<LockAuditTypesInfoSet._TableDataTable>
    {
        public class _TableDataTable : TypedTable<_TableRow>
        {
            public _TableDataTable()
            {
                Col<int>("LockEventGroup");
                Col<int>("LOCKEVENTID");
                Col<string>("DESCRIPTION");
            }

            protected override _TableRow CreateRow(DataRowBuilder builder)
            {
                return new _TableRow(builder);
            }
        }

        /// <summary>
        /// The row adds no properties, so LockEventGroup, LOCKEVENTID and DESCRIPTION are read by
        /// column name, for example in row filters.
        /// </summary>
        public class _TableRow : TypedRow
        {
            internal _TableRow(DataRowBuilder builder) : base(builder)
            {
            }
        }
    }
}
