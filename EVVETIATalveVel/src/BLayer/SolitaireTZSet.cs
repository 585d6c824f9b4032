/*
 * Holds rows of door, lock-type, schedule, time-zone, time-window, day, vacation and always/never
 * data in a single DataTable named "Table", with typed access to each value. The default
 * constructor builds the schema in InitClass. The deserializing constructor and
 * ReadXmlSerializable instead read the schema or XML into a scratch DataSet, add an empty
 * _TableDataTable, Merge the scratch data in, and then call InitVars. InitVars re-binds the cached
 * table and column fields that every _TableRow accessor reads through. SchemaChanged re-runs
 * InitVars when a table or relation is removed, so the cached references follow the live Tables
 * collection.
 */
namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;
    using System.Xml;
    using System.Xml.Schema;

    /// <summary>
    /// Serializable pairs with the (SerializationInfo, StreamingContext) constructor below;
    /// ToolboxItem and DesignerCategory only affect design-time tooling.
    /// </summary>
    [Serializable, ToolboxItem(true), DesignerCategory("code")]
    public class SolitaireTZSet : DataSet
    {
        /// <summary>
        /// Cached reference to the "Table" member of Tables; _Table returns it, and it is null
        /// whenever no table of that name is present after InitVars.
        /// </summary>
        private _TableDataTable table_Table;

        /// <summary>
        /// Builds the fixed schema first, so table_Table and every column field are set before any
        /// row can be created.
        /// </summary>
        public SolitaireTZSet()
        {
            this.InitClass();
            // One handler serves both collections; it reacts only to removals (see SchemaChanged).
            CollectionChangeEventHandler handler = new CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += handler;
            base.Relations.CollectionChanged += handler;
        }

        /// <summary>
        /// Rebuilds the set from a serialization stream: the schema text comes from the "XmlSchema"
        /// entry, and GetSerializationData then reads the rest.
        /// </summary>
        protected SolitaireTZSet(SerializationInfo info, StreamingContext context)
        {
            // A null schema entry means there is no stored schema, so the else branch falls back
            // to the same fixed schema as the default constructor.
            if (((string) info.GetValue("XmlSchema", typeof(string))) != null)
            {
                DataSet dataSet = new DataSet();
                // The schema string is parsed into a throwaway DataSet rather than into this one,
                // so the typed table can be created first and the columns merged into it.
                dataSet.ReadXmlSchema(new XmlTextReader(new System.IO.StringReader((string)info.GetValue("XmlSchema", typeof(string)))));
                if (dataSet.Tables["Table"] != null)
                {
                    // The wrapping constructor copies only table-level settings, not columns; the
                    // columns arrive through the Merge below.
                    base.Tables.Add(new _TableDataTable(dataSet.Tables["Table"]));
                }
                // Dataset-level settings are copied before Merge so the merged content is read
                // under the same locale, case rules and constraint setting.
                this.DataSetName = dataSet.DataSetName;
                this.Prefix = dataSet.Prefix;
                this.Namespace = dataSet.Namespace;
                this.Locale = dataSet.Locale;
                this.CaseSensitive = dataSet.CaseSensitive;
                this.EnforceConstraints = dataSet.EnforceConstraints;
                // MissingSchemaAction.Add creates the columns that the empty typed table lacks;
                // preserveChanges false lets incoming values overwrite existing ones.
                this.Merge(dataSet, false, System.Data.MissingSchemaAction.Add);
                // Must follow Merge: only now do the named columns exist for InitVars to bind to.
                this.InitVars();
            }
            else
            {
                this.InitClass();
            }
            // Lets the base DataSet read the data part of the stream once the schema is in place.
            this.GetSerializationData(info, context);
            // Attached after loading, so the table adds and removals done above do not trigger
            // SchemaChanged.
            CollectionChangeEventHandler handler = new CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += handler;
            base.Relations.CollectionChanged += handler;
        }



        /// <summary>
        /// May return null after deserialization or ReadXmlSerializable when the source had no
        /// table named "Table".
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public _TableDataTable _Table
        {
            get
            {
                return this.table_Table;
            }
        }


        /// <summary>
        /// base.Clone returns a new SolitaireTZSet; InitVars then points its cached table field at
        /// the clone's own "Table" instead of leaving it unset or stale.
        /// </summary>
        public override DataSet Clone()
        {
            SolitaireTZSet set = (SolitaireTZSet) base.Clone();
            set.InitVars();
            return set;
        }

        /// <summary>
        /// Returning false keeps the designer from persisting the Tables collection separately.
        /// </summary>
        protected override bool ShouldSerializeTables()
        {
            return false;
        }

        /// <summary>
        /// Same as for Tables: the Relations collection is not persisted on its own.
        /// </summary>
        protected override bool ShouldSerializeRelations()
        {
            return false;
        }

        /// <summary>
        /// Replaces all content with what the reader supplies, following the same scratch-DataSet,
        /// Merge, InitVars sequence as the deserializing constructor.
        /// </summary>
        protected override void ReadXmlSerializable(XmlReader reader)
        {
            // Reset empties Tables, so table_Table refers to a detached table until InitVars runs
            // at the end.
            this.Reset();
            DataSet dataSet = new DataSet();
            // Reads the schema and data from the reader into the scratch set, inferring a schema
            // if the XML has none.
            dataSet.ReadXml(reader);
            // If the XML has no "Table", no typed table is added; Merge then brings any other
            // tables in as plain DataTables, and _Table ends up null.
            if (dataSet.Tables["Table"] != null)
            {
                base.Tables.Add(new _TableDataTable(dataSet.Tables["Table"]));
            }
            this.DataSetName = dataSet.DataSetName;
            this.Prefix = dataSet.Prefix;
            this.Namespace = dataSet.Namespace;
            this.Locale = dataSet.Locale;
            this.CaseSensitive = dataSet.CaseSensitive;
            this.EnforceConstraints = dataSet.EnforceConstraints;
            this.Merge(dataSet, false, System.Data.MissingSchemaAction.Add);
            this.InitVars();
        }

        /// <summary>
        /// Produces the XmlSchema for this set by writing it to memory and reading it back.
        /// </summary>
        protected override XmlSchema GetSchemaSerializable()
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            this.WriteXmlSchema(new XmlTextWriter(stream, null));
            // Rewinds the stream after writing; otherwise the reader would start at the end and
            // find no schema.
            stream.Position = 0L;
            return XmlSchema.Read(new XmlTextReader(stream), null);
        }

        /// <summary>
        /// Re-reads table_Table from Tables by name and, if it exists, has the table re-bind its
        /// column fields by name too. Needed after any step that replaces the table or its columns.
        /// </summary>
        internal void InitVars()
        {     
            // The cast throws if a table named "Table" exists but is a plain DataTable rather than
            // a _TableDataTable.
            this.table_Table = (_TableDataTable)base.Tables["Table"];
            if (this.table_Table != null)
            {
                this.table_Table.InitVars();
            }         
        }

        /// <summary>
        /// Fixed schema: the "SolitaireTZSet" name, an empty prefix and namespace, the en-US
        /// locale, case-insensitive comparisons, and enforced constraints, plus one new typed
        /// table.
        /// </summary>
        private void InitClass()
        {
            this.DataSetName = "SolitaireTZSet";
            this.Prefix = "";
            this.Namespace = "";
            this.Locale = new System.Globalization.CultureInfo("en-US");
            this.CaseSensitive = false;
            this.EnforceConstraints = true;
            this.table_Table = new _TableDataTable();
            base.Tables.Add(this.table_Table);
        }

        /// <summary>
        /// Returns false so the designer does not persist the _Table property on its own.
        /// </summary>
        private bool ShouldSerialize_Table()
        {
            return false;
        }

        /// <summary>
        /// Only Remove actions re-bind. For example, removing "Table" from Tables sets table_Table
        /// to null through InitVars, while an Add leaves the cached field as it was.
        /// </summary>
        private void SchemaChanged(object sender, CollectionChangeEventArgs e)
        {
            if (e.Action == CollectionChangeAction.Remove)
            {
                this.InitVars();
            }
        }




        /// <summary>
        /// Typed DataTable for the single "Table" member; it owns the DataColumn references that
        /// _TableRow uses to read and write each value.
        /// </summary>
        public class _TableDataTable : DataTable, System.Collections.IEnumerable
        {
            /// <summary>
            /// Column references, set by InitClass for a fresh table or by InitVars after the
            /// columns come from a merge or clone; null until one of those runs.
            /// </summary>
            private DataColumn columndoorid;
            private DataColumn columndoorname;
            private DataColumn columnlocktypeid;
            private DataColumn columnSCHEDULEID;
            private DataColumn columnScheduleName;
            private DataColumn columnTimeZoneID;
            private DataColumn columnTimeZoneName;
            private DataColumn columnStart;
            private DataColumn columnend;
            private DataColumn columndays;
            private DataColumn columnVacationID1;
            private DataColumn columnVacationID2;
            private DataColumn columnVacationID3;
            private DataColumn columnVacationID4;
            private DataColumn columnIsAlways;
            private DataColumn columnIsNever;

            /// <summary>
            /// Fresh table: the name "Table" is fixed, and InitClass adds all sixteen columns.
            /// </summary>
            internal _TableDataTable() : base("Table")
            {
                this.InitClass();
            }

            /// <summary>
            /// Wraps a table read elsewhere by copying only its settings. Columns and rows are not
            /// copied, and the source must belong to a DataSet because its settings are compared
            /// with that DataSet's.
            /// </summary>
            internal _TableDataTable(DataTable table) : base(table.TableName)
            {
                // Each setting is overridden only where the source table differs from its DataSet;
                // otherwise this table keeps inheriting the value from the set that will contain
                // it.
                if (table.CaseSensitive != table.DataSet.CaseSensitive)
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by culture name string rather than by reference.
                if (table.Locale.ToString() != table.DataSet.Locale.ToString())
                {
                    this.Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace)
                {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;

                // Copies capacity and display expression unconditionally, since those have no
                // dataset-level counterpart.
                this.MinimumCapacity = table.MinimumCapacity;
                this.DisplayExpression = table.DisplayExpression;
            }

            /// <summary>
            /// Number of rows in the Rows collection.
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get
                {
                    return base.Rows.Count;
                }
            }

            /// <summary>
            /// Internal accessors to the cached columns; _TableRow uses them so each value access
            /// indexes by DataColumn instead of by name.
            /// </summary>
            internal DataColumn dooridColumn
            {
                get
                {
                    return this.columndoorid;
                }
            }

            internal DataColumn doornameColumn
            {
                get
                {
                    return this.columndoorname;
                }
            }

            internal DataColumn locktypeidColumn
            {
                get
                {
                    return this.columnlocktypeid;
                }
            }

            internal DataColumn SCHEDULEIDColumn
            {
                get
                {
                    return this.columnSCHEDULEID;
                }
            }

            internal DataColumn ScheduleNameColumn
            {
                get
                {
                    return this.columnScheduleName;
                }
            }

            internal DataColumn TimeZoneIDColumn
            {
                get
                {
                    return this.columnTimeZoneID;
                }
            }

            internal DataColumn TimeZoneNameColumn
            {
                get
                {
                    return this.columnTimeZoneName;
                }
            }

            internal DataColumn StartColumn
            {
                get
                {
                    return this.columnStart;
                }
            }

            internal DataColumn endColumn
            {
                get
                {
                    return this.columnend;
                }
            }

            internal DataColumn daysColumn
            {
                get
                {
                    return this.columndays;
                }
            }

            internal DataColumn VacationID1Column
            {
                get
                {
                    return this.columnVacationID1;
                }
            }

            internal DataColumn VacationID2Column
            {
                get
                {
                    return this.columnVacationID2;
                }
            }

            internal DataColumn VacationID3Column
            {
                get
                {
                    return this.columnVacationID3;
                }
            }

            internal DataColumn VacationID4Column
            {
                get
                {
                    return this.columnVacationID4;
                }
            }

            internal DataColumn IsAlwaysColumn
            {
                get
                {
                    return this.columnIsAlways;
                }
            }

            internal DataColumn IsNeverColumn
            {
                get
                {
                    return this.columnIsNever;
                }
            }

            /// <summary>
            /// Typed view of Rows by position; the cast holds because NewRowFromBuilder makes every
            /// row a _TableRow.
            /// </summary>
            public _TableRow this[int index]
            {
                get
                {
                    return (_TableRow) this.Rows[index];
                }
            }

            /// <summary>
            /// Typed counterparts of the DataTable row events, raised by the OnRow* overrides below
            /// after the base event.
            /// </summary>
            public event _TableRowChangeEventHandler _TableRowChanged;

            public event _TableRowChangeEventHandler _TableRowChanging;

            public event _TableRowChangeEventHandler _TableRowDeleted;

            public event _TableRowChangeEventHandler _TableRowDeleting;

            /// <summary>
            /// The row should come from New_TableRow on this same table; it is added with whatever
            /// values it already holds.
            /// </summary>
            public void Add_TableRow(_TableRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Creates, fills and appends a row in one call and returns the attached row.
            /// </summary>
            public _TableRow Add_TableRow(long doorid, string doorname, int locktypeid, long SCHEDULEID, string ScheduleName, int TimeZoneID, string TimeZoneName, DateTime Start, DateTime end, short days, long VacationID1, long VacationID2, long VacationID3, long VacationID4, bool IsAlways, bool IsNever)
            {
                _TableRow row = (_TableRow) this.NewRow();
                // ItemArray is positional: the values must stay in the order the columns are added
                // in InitClass. For example, doorid goes to column 0 and IsNever to column 15,
                // with doorid's long converted to that column's int type on assignment.
                row.ItemArray = new object[] { doorid, doorname, locktypeid, SCHEDULEID, ScheduleName, TimeZoneID, TimeZoneName, Start, end, days, VacationID1, VacationID2, VacationID3, VacationID4, IsAlways, IsNever };
                this.Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Enumerates Rows directly, so items come out as objects; each one is a _TableRow.
            /// </summary>
            public System.Collections.IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// base.Clone copies the schema into a new _TableDataTable; InitVars then binds the
            /// clone's column fields to its own columns.
            /// </summary>
            public override DataTable Clone()
            {
                _TableDataTable result = ((_TableDataTable)(base.Clone()));
                result.InitVars();
                return result;
            }

            /// <summary>
            /// Lets base cloning and copying create a typed table rather than a plain DataTable.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new _TableDataTable();
            }

            /// <summary>
            /// Binds each field to the column of the same name; a field becomes null if no column
            /// has that name.
            /// </summary>
            internal void InitVars()
            {
                columndoorid = base.Columns["doorid"];
                this.columndoorname = base.Columns["doorname"];
                this.columnlocktypeid = base.Columns["locktypeid"];
                this.columnSCHEDULEID = base.Columns["SCHEDULEID"];
                this.columnScheduleName = base.Columns["ScheduleName"];
                this.columnTimeZoneID = base.Columns["TimeZoneID"];
                this.columnTimeZoneName = base.Columns["TimeZoneName"];
                this.columnStart = base.Columns["Start"];
                this.columnend = base.Columns["end"];
                this.columndays = base.Columns["days"];
                this.columnVacationID1 = base.Columns["VacationID1"];
                this.columnVacationID2 = base.Columns["VacationID2"];
                this.columnVacationID3 = base.Columns["VacationID3"];
                this.columnVacationID4 = base.Columns["VacationID4"];
                this.columnIsAlways = base.Columns["IsAlways"];
                this.columnIsNever = base.Columns["IsNever"];
            }

            /// <summary>
            /// Adds the sixteen columns in a fixed order that the positional Add_TableRow overload
            /// depends on; none has an expression and all map as XML elements.
            /// </summary>
            private void InitClass()
            {
                // doorid is stored as int, although the row property and Add_TableRow use long;
                // the getter widens with Convert.ToInt64.
                this.columndoorid = new DataColumn("doorid", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columndoorid);
                this.columndoorname = new DataColumn("doorname", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columndoorname);
                this.columnlocktypeid = new DataColumn("locktypeid", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnlocktypeid);
                // SCHEDULEID and the VacationID columns are stored as long, matching their row
                // properties.
                this.columnSCHEDULEID = new DataColumn("SCHEDULEID", typeof(long), null, MappingType.Element);
                base.Columns.Add(this.columnSCHEDULEID);
                this.columnScheduleName = new DataColumn("ScheduleName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnScheduleName);
                this.columnTimeZoneID = new DataColumn("TimeZoneID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnTimeZoneID);
                this.columnTimeZoneName = new DataColumn("TimeZoneName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTimeZoneName);
                this.columnStart = new DataColumn("Start", typeof(DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnStart);
                this.columnend = new DataColumn("end", typeof(DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnend);
                // days is stored as short, and the row getter unboxes it directly as short.
                this.columndays = new DataColumn("days", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columndays);
                this.columnVacationID1 = new DataColumn("VacationID1", typeof(long), null, MappingType.Element);
                base.Columns.Add(this.columnVacationID1);
                this.columnVacationID2 = new DataColumn("VacationID2", typeof(long), null, MappingType.Element);
                base.Columns.Add(this.columnVacationID2);
                this.columnVacationID3 = new DataColumn("VacationID3", typeof(long), null, MappingType.Element);
                base.Columns.Add(this.columnVacationID3);
                this.columnVacationID4 = new DataColumn("VacationID4", typeof(long), null, MappingType.Element);
                base.Columns.Add(this.columnVacationID4);
                this.columnIsAlways = new DataColumn("IsAlways", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnIsAlways);
                this.columnIsNever = new DataColumn("IsNever", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnIsNever);
            }

            /// <summary>
            /// Creates a detached typed row with this table's columns; add it with Add_TableRow.
            /// </summary>
            public _TableRow New_TableRow()
            {
                return (_TableRow) this.NewRow();
            }

            /// <summary>
            /// Makes every row this table creates a _TableRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new _TableRow(builder);
            }

            /// <summary>
            /// Tells the base DataTable the row type to use when it builds typed row arrays.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(_TableRow);
            }

            /// <summary>
            /// The base handlers run first, then the typed event gets a wrapper holding the same
            /// row and action.
            /// </summary>
            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                // Skips building the wrapper when no one has subscribed.
                if (this._TableRowChanged != null)
                {
                    this._TableRowChanged(this, new _TableRowChangeEvent((_TableRow)e.Row, e.Action));
                }
            }

            /// <summary>
            /// Same pattern as OnRowChanged, raised before the change is committed.
            /// </summary>
            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this._TableRowChanging != null)
                {
                    this._TableRowChanging(this, new _TableRowChangeEvent((_TableRow)e.Row, e.Action));
                }
            }

            /// <summary>
            /// Raised after a row is deleted, with the row cast to _TableRow.
            /// </summary>
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this._TableRowDeleted != null)
                {
                    this._TableRowDeleted(this, new _TableRowChangeEvent((_TableRow)e.Row, e.Action));
                }
            }

            /// <summary>
            /// Raised before a row is deleted, with the row cast to _TableRow.
            /// </summary>
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this._TableRowDeleting != null)
                {
                    this._TableRowDeleting(this, new _TableRowChangeEvent((_TableRow)e.Row, e.Action));
                }
            }

            /// <summary>
            /// Removes the row from Rows entirely rather than only marking it Deleted.
            /// </summary>
            public void Remove_TableRow(_TableRow row)
            {
                this.Rows.Remove(row);
            }
        }





        /// <summary>
        /// Typed row: each property reads or writes one column through the owning table's cached
        /// DataColumn references.
        /// </summary>
        public class _TableRow : DataRow
        {
            /// <summary>
            /// The owning table, captured once at construction so each accessor can reach its
            /// column fields.
            /// </summary>
            private _TableDataTable table_Table;


            /// <summary>
            /// Rows are built only by the table through NewRowFromBuilder, so the cast to
            /// _TableDataTable holds.
            /// </summary>
            internal _TableRow(DataRowBuilder rb)
                : base(rb)
            {
                this.table_Table = (_TableDataTable)this.Table;
            }

            /// <summary>
            /// Read through Convert.ToInt64, so the int stored in the column is returned widened to
            /// long.
            /// </summary>
            public long doorid
            {
                get
                {
                    // A DBNull value makes the conversion throw InvalidCastException, which is
                    // rethrown as StrongTypingException; check IsdooridNull first to avoid it.
                    try
                    {
                        return Convert.ToInt64(this[this.table_Table.dooridColumn]);
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    this[this.table_Table.dooridColumn] = value;
                }
            }

            /// <summary>
            /// A direct cast: it works for strings, and DBNull makes it throw InvalidCastException,
            /// turned into StrongTypingException.
            /// </summary>
            public string doorname
            {
                get
                {
                    try
                    {
                        return (string) this[this.table_Table.doornameColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    this[this.table_Table.doornameColumn] = value;
                }
            }

            /// <summary>
            /// A direct unboxing cast, so the stored value must be exactly an int; DBNull ends in
            /// StrongTypingException.
            /// </summary>
            public int locktypeid
            {
                get
                {
                    try
                    {
                        return (int) this[this.table_Table.locktypeidColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    this[this.table_Table.locktypeidColumn] = value;
                }
            }

            /// <summary>
            /// Stored as long, read through Convert.ToInt64; DBNull ends in StrongTypingException.
            /// </summary>
            public long SCHEDULEID
            {
                get
                {
                    try
                    {
                        return Convert.ToInt64(this[this.table_Table.SCHEDULEIDColumn]);
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    this[this.table_Table.SCHEDULEIDColumn] = value;
                }
            }

            public string ScheduleName
            {
                get
                {
                    try
                    {
                        return (string) this[this.table_Table.ScheduleNameColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    this[this.table_Table.ScheduleNameColumn] = value;
                }
            }

            /// <summary>
            /// Unboxed as int, like locktypeid; DBNull ends in StrongTypingException.
            /// </summary>
            public int TimeZoneID
            {
                get
                {
                    try
                    {
                        return (int) this[this.table_Table.TimeZoneIDColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    this[this.table_Table.TimeZoneIDColumn] = value;
                }
            }

            public string TimeZoneName
            {
                get
                {
                    try
                    {
                        return (string) this[this.table_Table.TimeZoneNameColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    this[this.table_Table.TimeZoneNameColumn] = value;
                }
            }

            /// <summary>
            /// Unboxed as DateTime; DBNull ends in StrongTypingException, so test IsStartNull
            /// first.
            /// </summary>
            public DateTime Start
            {
                get
                {
                    try
                    {
                        return (DateTime) this[this.table_Table.StartColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    this[this.table_Table.StartColumn] = value;
                }
            }

            /// <summary>
            /// Same as Start, for the end column.
            /// </summary>
            public DateTime end
            {
                get
                {
                    try
                    {
                        return (DateTime) this[this.table_Table.endColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    this[this.table_Table.endColumn] = value;
                }
            }

            /// <summary>
            /// Unboxed directly as short, the type the column stores; DBNull ends in
            /// StrongTypingException.
            /// </summary>
            public short days
            {
                get
                {
                    try
                    {
                        return (short)(this[this.table_Table.daysColumn]);
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    this[this.table_Table.daysColumn] = value;
                }
            }

            /// <summary>
            /// The four VacationID properties all read through Convert.ToInt64 and rethrow DBNull
            /// failures as StrongTypingException.
            /// </summary>
            public long VacationID1
            {
                get
                {
                    try
                    {
                        return Convert.ToInt64(this[this.table_Table.VacationID1Column]);
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    this[this.table_Table.VacationID1Column] = value;
                }
            }

            public long VacationID2
            {
                get
                {
                    try
                    {
                        return Convert.ToInt64(this[this.table_Table.VacationID2Column]);
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    this[this.table_Table.VacationID2Column] = value;
                }
            }

            public long VacationID3
            {
                get
                {
                    try
                    {
                        return Convert.ToInt64(this[this.table_Table.VacationID3Column]);
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    this[this.table_Table.VacationID3Column] = value;
                }
            }

            public long VacationID4
            {
                get
                {
                    try
                    {
                        return Convert.ToInt64(this[this.table_Table.VacationID4Column]);
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    this[this.table_Table.VacationID4Column] = value;
                }
            }

            /// <summary>
            /// Unboxed as bool; a DBNull value ends in StrongTypingException rather than a default
            /// false.
            /// </summary>
            public bool IsAlways
            {
                get
                {
                    try
                    {
                        return (bool) this[this.table_Table.IsAlwaysColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    this[this.table_Table.IsAlwaysColumn] = value;
                }
            }

            /// <summary>
            /// Same as IsAlways, for the IsNever column; DBNull ends in StrongTypingException.
            /// </summary>
            public bool IsNever
            {
                get
                {
                    try
                    {
                        return (bool) this[this.table_Table.IsNeverColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    this[this.table_Table.IsNeverColumn] = value;
                }
            }

            /// <summary>
            /// Each Is...Null method pairs with a getter; a true result means that getter would
            /// throw StrongTypingException.
            /// </summary>
            public bool IsdooridNull()
            {
                return this.IsNull(this.table_Table.dooridColumn);
            }

            /// <summary>
            /// Each Set...Null method stores DBNull, which the column accepts even though the typed
            /// setter only takes non-null values.
            /// </summary>
            public void SetdooridNull()
            {
                this[this.table_Table.dooridColumn] = Convert.DBNull;
            }

            public bool IsdoornameNull()
            {
                return this.IsNull(this.table_Table.doornameColumn);
            }

            public void SetdoornameNull()
            {
                this[this.table_Table.doornameColumn] = Convert.DBNull;
            }

            public bool IslocktypeidNull()
            {
                return this.IsNull(this.table_Table.locktypeidColumn);
            }

            public void SetlocktypeidNull()
            {
                this[this.table_Table.locktypeidColumn] = Convert.DBNull;
            }

            public bool IsSCHEDULEIDNull()
            {
                return this.IsNull(this.table_Table.SCHEDULEIDColumn);
            }

            public void SetSCHEDULEIDNull()
            {
                this[this.table_Table.SCHEDULEIDColumn] = Convert.DBNull;
            }

            public bool IsScheduleNameNull()
            {
                return this.IsNull(this.table_Table.ScheduleNameColumn);
            }

            public void SetScheduleNameNull()
            {
                this[this.table_Table.ScheduleNameColumn] = Convert.DBNull;
            }

            public bool IsTimeZoneIDNull()
            {
                return this.IsNull(this.table_Table.TimeZoneIDColumn);
            }

            public void SetTimeZoneIDNull()
            {
                this[this.table_Table.TimeZoneIDColumn] = Convert.DBNull;
            }

            public bool IsTimeZoneNameNull()
            {
                return this.IsNull(this.table_Table.TimeZoneNameColumn);
            }

            public void SetTimeZoneNameNull()
            {
                this[this.table_Table.TimeZoneNameColumn] = Convert.DBNull;
            }

            public bool IsStartNull()
            {
                return this.IsNull(this.table_Table.StartColumn);
            }

            public void SetStartNull()
            {
                this[this.table_Table.StartColumn] = Convert.DBNull;
            }

            public bool IsendNull()
            {
                return this.IsNull(this.table_Table.endColumn);
            }

            public void SetendNull()
            {
                this[this.table_Table.endColumn] = Convert.DBNull;
            }

            public bool IsdaysNull()
            {
                return this.IsNull(this.table_Table.daysColumn);
            }

            public void SetdaysNull()
            {
                this[this.table_Table.daysColumn] = Convert.DBNull;
            }

            public bool IsVacationID1Null()
            {
                return this.IsNull(this.table_Table.VacationID1Column);
            }

            public void SetVacationID1Null()
            {
                this[this.table_Table.VacationID1Column] = Convert.DBNull;
            }

            public bool IsVacationID2Null()
            {
                return this.IsNull(this.table_Table.VacationID2Column);
            }

            public void SetVacationID2Null()
            {
                this[this.table_Table.VacationID2Column] = Convert.DBNull;
            }

            public bool IsVacationID3Null()
            {
                return this.IsNull(this.table_Table.VacationID3Column);
            }

            public void SetVacationID3Null()
            {
                this[this.table_Table.VacationID3Column] = Convert.DBNull;
            }

            public bool IsVacationID4Null()
            {
                return this.IsNull(this.table_Table.VacationID4Column);
            }

            public void SetVacationID4Null()
            {
                this[this.table_Table.VacationID4Column] = Convert.DBNull;
            }

            public bool IsIsAlwaysNull()
            {
                return this.IsNull(this.table_Table.IsAlwaysColumn);
            }

            public void SetIsAlwaysNull()
            {
                this[this.table_Table.IsAlwaysColumn] = Convert.DBNull;
            }

            public bool IsIsNeverNull()
            {
                return this.IsNull(this.table_Table.IsNeverColumn);
            }

            public void SetIsNeverNull()
            {
                this[this.table_Table.IsNeverColumn] = Convert.DBNull;
            }


        }




        /// <summary>
        /// Immutable carrier of the row and action passed to the typed row events.
        /// </summary>
        public class _TableRowChangeEvent : EventArgs
        {
            private _TableRow eventRow;
            private DataRowAction eventAction;

            public _TableRowChangeEvent(_TableRow row, DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }

            public _TableRow Row
            {
                get
                {
                    return this.eventRow;
                }
            }

            public DataRowAction Action
            {
                get
                {
                    return this.eventAction;
                }
            }
        }


        /// <summary>
        /// Signature of the four typed row events on _TableDataTable.
        /// </summary>
        public delegate void _TableRowChangeEventHandler(object sender, _TableRowChangeEvent e);

        
    }
}
