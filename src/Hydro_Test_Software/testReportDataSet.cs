/*
 * Builds the in-memory data set that report generation fills: ten named tables, each a Table<TRow>
 * subclass whose row class exposes one typed property per column. Each table's constructor
 * declares its columns by name. Its row class reads and writes them through Row.Get and Row.Set,
 * which take the column name from the calling property's name, so a property and its column must
 * keep the same spelling. Callers make a row with the table's New…Row method, set its members,
 * then attach it with Add…Row. One PointsDataTable class serves both Points and PrimaryPoints,
 * which differ only in table name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Hydro_Test_Software
{
    /// <summary>
    /// The data the reports are filled from: one table per data set the .rdlc reports declare, under the same
    /// names. Every column holds text except the chart image, which holds the PNG bytes.
    /// </summary>
    public class testReportDataSet : DataSet
    {
        /// <summary>
        /// Property initializers run before this body, so all ten table instances already exist
        /// when AddRange registers them.
        /// </summary>
        public testReportDataSet()
        {
            DataSetName = "testReportDataSet";
            // AddRange throws if two tables share a name or if a table already belongs to another
            // DataSet.
            Tables.AddRange(new DataTable[] { Charts, JobInfo, HeaderInfo, Loggers, Notes, Technicians, Points, PrimaryPoints, ColumnHeadings, GraphKeys });
        }

        public ChartsDataTable Charts { get; } = new ChartsDataTable();
        public JobInfoDataTable JobInfo { get; } = new JobInfoDataTable();
        public HeaderInfoDataTable HeaderInfo { get; } = new HeaderInfoDataTable();
        public LoggersDataTable Loggers { get; } = new LoggersDataTable();
        public NotesDataTable Notes { get; } = new NotesDataTable();
        public TechniciansDataTable Technicians { get; } = new TechniciansDataTable();
        public PointsDataTable Points { get; } = new PointsDataTable("Points");
        /// <summary>
        /// The named constructor matters here: if this table kept the default name "Points",
        /// AddRange would reject it as a duplicate.
        /// </summary>
        public PointsDataTable PrimaryPoints { get; } = new PointsDataTable("PrimaryPoints");
        public ColumnHeadingsDataTable ColumnHeadings { get; } = new ColumnHeadingsDataTable();
        public GraphKeysDataTable GraphKeys { get; } = new GraphKeysDataTable();

        /// <summary>A table whose rows are TRow, enumerable as TRow.</summary>
        public class Table<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
        {
            /// <summary>
            /// The factory that NewRowFromBuilder calls, which is how the base NewRow comes to
            /// return the TRow subclass instead of a plain DataRow.
            /// </summary>
            private readonly Func<DataRowBuilder, TRow> createRow;

            /// <summary>
            /// Columns are added in the order given, all typed string; a table needing another
            /// column type adds it after this call, as ChartsDataTable does.
            /// </summary>
            protected Table(string name, Func<DataRowBuilder, TRow> createRow, params string[] textColumns) : base(name)
            {
                this.createRow = createRow;
                foreach (string column in textColumns)
                    Columns.Add(column, typeof(string));
            }

            /// <summary>
            /// Tells DataTable which row class it holds; this must agree with what createRow
            /// returns.
            /// </summary>
            protected override Type GetRowType() { return typeof(TRow); }
            /// <summary>
            /// DataTable.NewRow ends up here, which is why the casts in every New…Row method
            /// succeed.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return createRow(builder); }
            /// <summary>
            /// Yields the rows in collection order, each cast to TRow; the cast holds because every
            /// row this table creates comes from createRow.
            /// </summary>
            public IEnumerator<TRow> GetEnumerator() { return Rows.Cast<TRow>().GetEnumerator(); }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        /// <summary>A row whose typed members read and write the column of the same name.</summary>
        public class Row : DataRow
        {
            protected Row(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// CallerMemberName supplies the property's own name, so JobInfoRow.clientName reads
            /// this["clientName"]. A column never set holds DBNull.Value, and the cast then throws
            /// InvalidCastException. A name with no matching column throws ArgumentException.
            /// </summary>
            protected T Get<T>([CallerMemberName] string column = null) { return (T)this[column]; }
            /// <summary>
            /// Same naming rule as Get; the value goes into the column named after the calling
            /// property.
            /// </summary>
            protected void Set(object value, [CallerMemberName] string column = null) { this[column] = value; }
        }

        public class ChartsDataTable : Table<ChartsRow>
        {
            /// <summary>
            /// The base call passes no text columns, so this table's only column is the byte-array
            /// image.
            /// </summary>
            public ChartsDataTable() : base("Charts", b => new ChartsRow(b)) { Columns.Add("PressureTemperatureChartImage", typeof(byte[])); }
            /// <summary>
            /// The new row is detached: it is not in Rows, and the report does not see it until
            /// AddChartsRow attaches it.
            /// </summary>
            public ChartsRow NewChartsRow() { return (ChartsRow)NewRow(); }
            /// <summary>
            /// Rows.Add throws if the row already belongs to this or another table, so each row can
            /// be added only once.
            /// </summary>
            public void AddChartsRow(ChartsRow row) { Rows.Add(row); }
        }

        public class ChartsRow : Row
        {
            internal ChartsRow(DataRowBuilder builder) : base(builder) { }
            public byte[] PressureTemperatureChartImage { get { return Get<byte[]>(); } set { Set(value); } }
        }

        public class JobInfoDataTable : Table<JobInfoRow>
        {
            /// <summary>
            /// These ten names must match JobInfoRow's property names exactly, since its members
            /// find their columns by name.
            /// </summary>
            public JobInfoDataTable() : base("JobInfo", b => new JobInfoRow(b), "jobTitle", "clientName", "projectTitle", "locationLine1", "locationLine2",
                "yourCompany", "yourCompanyAddress1", "yourCompanyAddress2", "technician", "reportNumber") { }
            public JobInfoRow NewJobInfoRow() { return (JobInfoRow)NewRow(); }
            public void AddJobInfoRow(JobInfoRow row) { Rows.Add(row); }
        }

        public class JobInfoRow : Row
        {
            internal JobInfoRow(DataRowBuilder builder) : base(builder) { }
            public string jobTitle { get { return Get<string>(); } set { Set(value); } }
            public string clientName { get { return Get<string>(); } set { Set(value); } }
            public string projectTitle { get { return Get<string>(); } set { Set(value); } }
            public string locationLine1 { get { return Get<string>(); } set { Set(value); } }
            public string locationLine2 { get { return Get<string>(); } set { Set(value); } }
            public string yourCompany { get { return Get<string>(); } set { Set(value); } }
            public string yourCompanyAddress1 { get { return Get<string>(); } set { Set(value); } }
            public string yourCompanyAddress2 { get { return Get<string>(); } set { Set(value); } }
            public string technician { get { return Get<string>(); } set { Set(value); } }
            public string reportNumber { get { return Get<string>(); } set { Set(value); } }
        }

        public class HeaderInfoDataTable : Table<HeaderInfoRow>
        {
            /// <summary>
            /// Eight columns, each read and written by the HeaderInfoRow property of the same name.
            /// </summary>
            public HeaderInfoDataTable() : base("HeaderInfo", b => new HeaderInfoRow(b), "ClientInfoJobName", "MakeModel", "SerialNumber", "Range",
                "ReportNumber", "TestDate", "TemperatureUnits", "PressureUnits") { }
            public HeaderInfoRow NewHeaderInfoRow() { return (HeaderInfoRow)NewRow(); }
            public void AddHeaderInfoRow(HeaderInfoRow row) { Rows.Add(row); }
        }

        public class HeaderInfoRow : Row
        {
            internal HeaderInfoRow(DataRowBuilder builder) : base(builder) { }
            public string ClientInfoJobName { get { return Get<string>(); } set { Set(value); } }
            public string MakeModel { get { return Get<string>(); } set { Set(value); } }
            public string SerialNumber { get { return Get<string>(); } set { Set(value); } }
            public string Range { get { return Get<string>(); } set { Set(value); } }
            public string ReportNumber { get { return Get<string>(); } set { Set(value); } }
            public string TestDate { get { return Get<string>(); } set { Set(value); } }
            public string TemperatureUnits { get { return Get<string>(); } set { Set(value); } }
            public string PressureUnits { get { return Get<string>(); } set { Set(value); } }
        }

        public class LoggersDataTable : Table<LoggersRow>
        {
            /// <summary>
            /// Three columns; each logger is one row with Make, Model and SerialNumber.
            /// </summary>
            public LoggersDataTable() : base("Loggers", b => new LoggersRow(b), "Make", "Model", "SerialNumber") { }
            public LoggersRow NewLoggersRow() { return (LoggersRow)NewRow(); }
            public void AddLoggersRow(LoggersRow row) { Rows.Add(row); }
        }

        public class LoggersRow : Row
        {
            internal LoggersRow(DataRowBuilder builder) : base(builder) { }
            public string Make { get { return Get<string>(); } set { Set(value); } }
            public string Model { get { return Get<string>(); } set { Set(value); } }
            public string SerialNumber { get { return Get<string>(); } set { Set(value); } }
        }

        public class NotesDataTable : Table<NotesRow>
        {
            /// <summary>
            /// Both columns are text, so noteNumber holds the number as a string.
            /// </summary>
            public NotesDataTable() : base("Notes", b => new NotesRow(b), "noteNumber", "text") { }
            public NotesRow NewNotesRow() { return (NotesRow)NewRow(); }
            public void AddNotesRow(NotesRow row) { Rows.Add(row); }
        }

        public class NotesRow : Row
        {
            internal NotesRow(DataRowBuilder builder) : base(builder) { }
            public string noteNumber { get { return Get<string>(); } set { Set(value); } }
            public string text { get { return Get<string>(); } set { Set(value); } }
        }

        public class TechniciansDataTable : Table<TechniciansRow>
        {
            /// <summary>
            /// A single column; each technician takes one row.
            /// </summary>
            public TechniciansDataTable() : base("Technicians", b => new TechniciansRow(b), "Technician") { }
            public TechniciansRow NewTechniciansRow() { return (TechniciansRow)NewRow(); }
            public void AddTechniciansRow(TechniciansRow row) { Rows.Add(row); }
        }

        public class TechniciansRow : Row
        {
            internal TechniciansRow(DataRowBuilder builder) : base(builder) { }
            public string Technician { get { return Get<string>(); } set { Set(value); } }
        }

        /// <summary>The points at the reporting interval: the time, then one column per measurement (Series[1..6]).</summary>
        public class PointsDataTable : Table<PointsRow>
        {
            /// <summary>
            /// Keeps the default name "Points", so a parameterless instance lines up with the
            /// Points table.
            /// </summary>
            public PointsDataTable() : this("Points") { }
            /// <summary>
            /// Seven text columns: dateTime first, then ColumnOneData through ColumnSixData; the
            /// values are stored as already formatted text, not numbers.
            /// </summary>
            public PointsDataTable(string name) : base(name, b => new PointsRow(b), "dateTime", "ColumnOneData", "ColumnTwoData", "ColumnThreeData",
                "ColumnFourData", "ColumnFiveData", "ColumnSixData") { }
            public PointsRow NewPointsRow() { return (PointsRow)NewRow(); }
            public void AddPointsRow(PointsRow row) { Rows.Add(row); }
        }

        public class PointsRow : Row
        {
            internal PointsRow(DataRowBuilder builder) : base(builder) { }
            public string dateTime { get { return Get<string>(); } set { Set(value); } }
            public string ColumnOneData { get { return Get<string>(); } set { Set(value); } }
            public string ColumnTwoData { get { return Get<string>(); } set { Set(value); } }
            public string ColumnThreeData { get { return Get<string>(); } set { Set(value); } }
            public string ColumnFourData { get { return Get<string>(); } set { Set(value); } }
            public string ColumnFiveData { get { return Get<string>(); } set { Set(value); } }
            public string ColumnSixData { get { return Get<string>(); } set { Set(value); } }
        }

        public class ColumnHeadingsDataTable : Table<ColumnHeadingsRow>
        {
            /// <summary>
            /// One row per heading, carrying its Name, SerialNumber and Units as text.
            /// </summary>
            public ColumnHeadingsDataTable() : base("ColumnHeadings", b => new ColumnHeadingsRow(b), "Name", "SerialNumber", "Units") { }
            public ColumnHeadingsRow NewColumnHeadingsRow() { return (ColumnHeadingsRow)NewRow(); }
            public void AddColumnHeadingsRow(ColumnHeadingsRow row) { Rows.Add(row); }
        }

        public class ColumnHeadingsRow : Row
        {
            internal ColumnHeadingsRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// Maps to the "Name" column added by ColumnHeadingsDataTable.
            /// </summary>
            public string Name { get { return Get<string>(); } set { Set(value); } }
            public string SerialNumber { get { return Get<string>(); } set { Set(value); } }
            public string Units { get { return Get<string>(); } set { Set(value); } }
        }

        public class GraphKeysDataTable : Table<GraphKeysRow>
        {
            /// <summary>
            /// Two columns, TraceName and SerialNumber, one row per key entry.
            /// </summary>
            public GraphKeysDataTable() : base("GraphKeys", b => new GraphKeysRow(b), "TraceName", "SerialNumber") { }
            public GraphKeysRow NewGraphKeysRow() { return (GraphKeysRow)NewRow(); }
            public void AddGraphKeysRow(GraphKeysRow row) { Rows.Add(row); }
        }

        /// <summary>
        /// Adding a property to any row class also needs a column of the same name in its table's
        /// constructor, or Get and Set throw ArgumentException when that property is used.
        /// </summary>
        public class GraphKeysRow : Row
        {
            internal GraphKeysRow(DataRowBuilder builder) : base(builder) { }
            public string TraceName { get { return Get<string>(); } set { Set(value); } }
            public string SerialNumber { get { return Get<string>(); } set { Set(value); } }
        }
    }
}
