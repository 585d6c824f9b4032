namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;

    /// <summary>
    /// Shared base of the small typed DataSets (the plain form of the SolitaireTZSet pattern).
    /// The set holds one table named "Table", so that a table written by DBStore with
    /// DataTable.WriteXml (root element = DataSetName, one "Table" element per row) reads back
    /// into the first table of a new instance of the same set.
    /// </summary>
    [DesignerCategory("code"), ToolboxItem(false)]
    public abstract class TypedTableSet<TTable> : DataSet where TTable : DataTable, new()
    {
        /// <summary>
        /// DataSet.Clone and Copy create the copy through this parameterless constructor and then
        /// Reset it, so the table added here never leaks into a clone.
        /// </summary>
        protected TypedTableSet()
        {
            this.DataSetName = this.GetType().Name;
            this.Prefix = "";
            this.Namespace = "";
            // Fixed locale, as in the designer sets, so sorting and comparison do not depend on
            // the machine.
            this.Locale = new CultureInfo("en-US");
            this.CaseSensitive = false;
            this.EnforceConstraints = true;
            this.Tables.Add(new TTable());
        }

        /// <summary>
        /// The set's "Table" table; null if that table was removed (Reset) or replaced by a plain
        /// DataTable.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TTable _Table
        {
            get { return this.Tables["Table"] as TTable; }
        }
    }

    /// <summary>
    /// Shared base of the "Table" tables. Derived tables add their columns in their own
    /// parameterless constructor. DataTable.Clone (and so Copy, DataSet.Clone, DataSet.Merge of a
    /// missing table) creates the copy through that constructor and Resets it before copying the
    /// schema.
    /// </summary>
    [DesignerCategory("code"), ToolboxItem(false)]
    public class SetTable : DataTable
    {
        public SetTable() : base("Table")
        {
        }

        /// <summary>Adds a column; every column allows DBNull, as in the designer sets.</summary>
        protected internal DataColumn Col<T>(string name)
        {
            DataColumn column = new DataColumn(name, typeof(T), null, MappingType.Element);
            column.AllowDBNull = true;
            this.Columns.Add(column);
            return column;
        }
    }

    /// <summary>
    /// Shared base of the tables whose rows are read through typed properties: typed row indexer,
    /// Count and the row factory that makes DataTable create TRow for every new, read, merged or
    /// imported row.
    /// </summary>
    public abstract class TypedTable<TRow> : SetTable where TRow : DataRow
    {
        [Browsable(false)]
        public int Count
        {
            get { return this.Rows.Count; }
        }

        public TRow this[int index]
        {
            get { return (TRow)this.Rows[index]; }
        }

        /// <summary>Creates the typed row; each table returns new _TableRow(builder).</summary>
        protected abstract TRow CreateRow(DataRowBuilder builder);

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return this.CreateRow(builder);
        }
    }

    /// <summary>
    /// Shared base of the typed rows: typed read of a column by name. Reading a DBNull value
    /// throws StrongTypingException, as the designer rows do; callers test Is&lt;Col&gt;Null()
    /// first where a column may be empty.
    /// </summary>
    public abstract class TypedRow : DataRow
    {
        protected TypedRow(DataRowBuilder builder) : base(builder)
        {
        }

        protected T Get<T>(string column)
        {
            object value = this[column];
            if (value == null || value == DBNull.Value)
            {
                throw new StrongTypingException(
                    "The value for column '" + column + "' in table '" + this.Table.TableName + "' is DBNull.", null);
            }
            if (value is T)
            {
                return (T)value;
            }
            // Only reached when the column's type was changed from outside (for example a plain
            // table merged in with another type); the value is converted instead of unboxed.
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A set that is only declared: its "Table" has no columns.
    /// </summary>
    public abstract class DeclaredOnlySet : TypedTableSet<SetTable>
    {
    }
}
