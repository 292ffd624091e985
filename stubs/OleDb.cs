// Stand-in for the Jet OLE DB provider (Provider=Microsoft.Jet.OLEDB.4.0; Extended Properties=dBASE IV),
// which exists only on Windows: Mono's System.Data.OleDb has no provider. These classes are compiled into
// the program and take the place of System.Data's OleDb types there, with only the members that CyvoVo and
// ArveteSisestus call. Each table is a dBASE IV file <TABLE>.dbf in the folder that the connection
// string's Data Source names, found whatever the case of its name; the statements that the program sends
// are run on those files and changes are written back to them.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private ConnectionState state = ConnectionState.Closed;

        public OleDbConnection(string connectionString)
        {
            // Only Data Source is taken from the connection string; the provider and other
            // properties are ignored, while the real class opens the named provider.
            Folder = Regex.Match(connectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value;
        }

        internal string Folder { get; private set; }

        public ConnectionState State { get { return state; } }

        /// <summary>
        /// Open only records the state and checks nothing, whereas the real Open connects to the
        /// source and throws when it cannot or when the connection is already open.
        /// </summary>
        public void Open() { state = ConnectionState.Open; }

        public void Close() { state = ConnectionState.Closed; }
    }

    public class OleDbParameterCollection
    {
        internal readonly List<object> Values = new List<object>();

        /// <summary>
        /// Returns nothing, where the real AddWithValue returns the new OleDbParameter; the name is
        /// dropped and order alone binds values, as with OleDb's ? markers.
        /// </summary>
        public void AddWithValue(string parameterName, object value) { Values.Add(value); }
    }

    public class OleDbCommand
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        internal OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters { get { return parameters; } }

        internal Match Parse(string pattern)
        {
            return Regex.Match(CommandText.Trim(), pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        /// <summary>SELECT * FROM T [WHERE condition]; the condition is evaluated by DataTable.Select.</summary>
        internal DataTable ExecuteSelect()
        {
            // The condition is run as a DataTable.Select expression rather than as Jet SQL, and
            // only SELECT * FROM one table is accepted.
            Match m = Parse(@"^SELECT \* FROM (\w+)(?: WHERE (.+))?$");
            if (!m.Success) { throw new NotSupportedException(CommandText); }
            DataTable table = new DbfFile(Connection.Folder, m.Groups[1].Value).ToTable();
            if (m.Groups[2].Success)
            {
                HashSet<DataRow> kept = new HashSet<DataRow>(table.Select(m.Groups[2].Value));
                for (int i = table.Rows.Count - 1; i >= 0; i--)
                {
                    if (!kept.Contains(table.Rows[i])) { table.Rows.RemoveAt(i); }
                }
            }
            table.AcceptChanges();
            return table;
        }

        /// <summary>UPDATE T SET a=?, b=? WHERE c=?; DELETE FROM T WHERE c=?; INSERT INTO T (a, b) VALUES (?, ?).</summary>
        public int ExecuteNonQuery()
        {
            // Only these three statement shapes run and others throw NotSupportedException; the
            // connection's State is never checked, where the real command runs any SQL on an open
            // connection.
            List<object> values = parameters.Values;
            Match m = Parse(@"^UPDATE (\w+) SET (.+) WHERE (\w+)\s*=\s*\?$");
            if (m.Success)
            {
                DbfFile file = new DbfFile(Connection.Folder, m.Groups[1].Value);
                string[] columns = Names(m.Groups[2].Value);
                DbfField key = file.Field(m.Groups[3].Value);
                int rows = 0;
                foreach (byte[] record in file.Records)
                {
                    if (record[0] == '*' || !file.Matches(record, key, values[columns.Length])) { continue; }
                    for (int i = 0; i < columns.Length; i++) { file.Set(record, file.Field(columns[i]), values[i]); }
                    rows++;
                }
                file.Save();
                return rows;
            }
            m = Parse(@"^DELETE FROM (\w+) WHERE (\w+)\s*=\s*\?$");
            if (m.Success)
            {
                DbfFile file = new DbfFile(Connection.Folder, m.Groups[1].Value);
                DbfField key = file.Field(m.Groups[2].Value);
                int rows = 0;
                foreach (byte[] record in file.Records)
                {
                    if (record[0] == '*' || !file.Matches(record, key, values[0])) { continue; }
                    record[0] = (byte)'*';
                    rows++;
                }
                file.Save();
                return rows;
            }
            m = Parse(@"^INSERT INTO (\w+) \((.+)\) VALUES \((.+)\)$");
            if (m.Success)
            {
                DbfFile file = new DbfFile(Connection.Folder, m.Groups[1].Value);
                string[] columns = Names(m.Groups[2].Value);
                byte[] record = file.NewRecord();
                for (int i = 0; i < columns.Length; i++) { file.Set(record, file.Field(columns[i]), values[i]); }
                file.Save();
                return 1;
            }
            throw new NotSupportedException(CommandText);
        }

        /// <summary>The column names of "a=?, b=?" or "a, b".</summary>
        internal static string[] Names(string list)
        {
            string[] names = list.Split(',');
            for (int i = 0; i < names.Length; i++) { names[i] = names[i].Split('=')[0].Trim(); }
            return names;
        }
    }

    public class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand { get; set; }

        public OleDbCommand InsertCommand { get; set; }

        /// <summary>Fills the DataSet's first table, making it when there is none; the rows are left unchanged.</summary>
        public int Fill(DataSet dataSet)
        {
            DataTable read = SelectCommand.ExecuteSelect();
            // Rows go into the DataSet's first table whatever its name, while the real
            // Fill(DataSet) uses the table named Table.
            if (dataSet.Tables.Count == 0) { dataSet.Tables.Add(read.Clone()); }
            DataTable table = dataSet.Tables[0];
            table.BeginLoadData();
            foreach (DataRow row in read.Rows) { table.LoadDataRow(row.ItemArray, true); }
            table.EndLoadData();
            return read.Rows.Count;
        }

        /// <summary>Sends each added row of the DataSet's first table through InsertCommand.</summary>
        public int Update(DataSet dataSet)
        {
            string[] columns = OleDbCommand.Names(InsertCommand.Parse(@"\((.+?)\) VALUES").Groups[1].Value);
            int rows = 0;
            // Only added rows are written; modified and deleted ones stay pending, while the real
            // Update also sends them through UpdateCommand and DeleteCommand.
            foreach (DataRow row in dataSet.Tables[0].Select(null, null, DataViewRowState.Added))
            {
                InsertCommand.Parameters.Values.Clear();
                foreach (string column in columns) { InsertCommand.Parameters.AddWithValue("?", row[column]); }
                rows += InsertCommand.ExecuteNonQuery();
                row.AcceptChanges();
            }
            return rows;
        }
    }

    public class OleDbCommandBuilder
    {
        private readonly OleDbDataAdapter adapter;

        /// <summary>
        /// The builder only keeps the adapter, while the real OleDbCommandBuilder also supplies
        /// commands to the adapter during Update; here inserts need the command from
        /// GetInsertCommand set by hand.
        /// </summary>
        public OleDbCommandBuilder(OleDbDataAdapter adapter) { this.adapter = adapter; }

        /// <summary>INSERT INTO T (a, b, ...) VALUES (?, ?, ...) over all the columns of the select's table.</summary>
        public OleDbCommand GetInsertCommand()
        {
            OleDbCommand select = adapter.SelectCommand;
            string table = select.Parse(@"FROM (\w+)").Groups[1].Value;
            List<string> names = new List<string>();
            List<string> marks = new List<string>();
            foreach (DbfField field in new DbfFile(select.Connection.Folder, table).Fields)
            {
                names.Add(field.Name);
                marks.Add("?");
            }
            return new OleDbCommand("INSERT INTO " + table + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", marks) + ")", select.Connection);
        }
    }

    internal class DbfField
    {
        internal string Name;
        internal char Type;
        internal int Offset;
        internal int Length;
        internal int Decimals;
    }

    /// <summary>A dBASE IV table file: header, field descriptors, then fixed-length records, each led by
    /// its deletion flag (' ' or '*').</summary>
    internal class DbfFile
    {
        private readonly string path;
        private readonly byte[] header;
        private readonly int recordLength;
        internal readonly List<DbfField> Fields = new List<DbfField>();
        internal readonly List<byte[]> Records = new List<byte[]>();

        internal DbfFile(string folder, string table)
        {
            foreach (string file in Directory.GetFiles(folder))
            {
                if (string.Equals(Path.GetFileName(file), table + ".dbf", StringComparison.OrdinalIgnoreCase)) { path = file; }
            }
            if (path == null) { throw new Exception("Table '" + table + "' was not found in '" + folder + "'."); }
            byte[] data = File.ReadAllBytes(path);
            int count = BitConverter.ToInt32(data, 4);
            int headerLength = BitConverter.ToUInt16(data, 8);
            recordLength = BitConverter.ToUInt16(data, 10);
            header = new byte[headerLength];
            Array.Copy(data, header, headerLength);
            int offset = 1;
            for (int p = 32; data[p] != 0x0D; p += 32)
            {
                DbfField field = new DbfField();
                field.Name = Encoding.ASCII.GetString(data, p, 11).Split('\0')[0];
                field.Type = (char)data[p + 11];
                field.Offset = offset;
                field.Length = data[p + 16];
                field.Decimals = data[p + 17];
                offset += field.Length;
                Fields.Add(field);
            }
            for (int i = 0; i < count; i++)
            {
                byte[] record = new byte[recordLength];
                Array.Copy(data, headerLength + i * recordLength, record, 0, recordLength);
                Records.Add(record);
            }
        }

        internal DbfField Field(string name)
        {
            foreach (DbfField field in Fields)
            {
                if (string.Equals(field.Name, name, StringComparison.OrdinalIgnoreCase)) { return field; }
            }
            throw new Exception("No field '" + name + "' in " + Path.GetFileName(path) + ".");
        }

        /// <summary>The records that aren't deleted: C as stored, padded to the field width; N and F as
        /// double; D as DateTime; L as bool; a field that is all blanks as DBNull.</summary>
        internal DataTable ToTable()
        {
            DataTable table = new DataTable();
            foreach (DbfField field in Fields)
            {
                Type type = field.Type == 'C' ? typeof(string) : field.Type == 'D' ? typeof(DateTime) : field.Type == 'L' ? typeof(bool) : typeof(double);
                table.Columns.Add(field.Name, type);
            }
            foreach (byte[] record in Records)
            {
                if (record[0] == '*') { continue; }
                object[] values = new object[Fields.Count];
                for (int i = 0; i < Fields.Count; i++) { values[i] = Get(record, Fields[i]); }
                table.Rows.Add(values);
            }
            return table;
        }

        internal object Get(byte[] record, DbfField field)
        {
            string text = Encoding.Default.GetString(record, field.Offset, field.Length);
            if (text.Trim().Length == 0) { return DBNull.Value; }
            switch (field.Type)
            {
                case 'C':
                    return text.PadRight(field.Length);
                case 'D':
                    return DateTime.ParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture);
                case 'L':
                    if ("TtYy".IndexOf(text[0]) >= 0) { return true; }
                    if ("FfNn".IndexOf(text[0]) >= 0) { return false; }
                    return DBNull.Value;
                default:
                    return double.Parse(text.Trim(), CultureInfo.InvariantCulture);
            }
        }

        internal void Set(byte[] record, DbfField field, object value)
        {
            string text = "";
            if (value != null && !(value is DBNull))
            {
                switch (field.Type)
                {
                    case 'C':
                        text = Convert.ToString(value, CultureInfo.InvariantCulture).TrimEnd(' ');
                        break;
                    case 'D':
                        text = Convert.ToDateTime(value, CultureInfo.InvariantCulture).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                        break;
                    case 'L':
                        text = Convert.ToBoolean(value, CultureInfo.InvariantCulture) ? "T" : "F";
                        break;
                    default:
                        text = Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("F" + field.Decimals, CultureInfo.InvariantCulture).PadLeft(field.Length);
                        break;
                }
            }
            byte[] bytes = Encoding.Default.GetBytes(text);
            if (bytes.Length > field.Length) { throw new Exception("The value '" + text + "' does not fit in field " + field.Name + "."); }
            for (int i = 0; i < field.Length; i++) { record[field.Offset + i] = i < bytes.Length ? bytes[i] : (byte)' '; }
        }

        /// <summary>Whether the field holds the value; text is compared without its trailing blanks.</summary>
        internal bool Matches(byte[] record, DbfField field, object value)
        {
            object stored = Get(record, field);
            if (stored is DBNull || value == null || value is DBNull) { return false; }
            if (stored is string) { return ((string)stored).TrimEnd() == Convert.ToString(value, CultureInfo.InvariantCulture).TrimEnd(); }
            return stored.Equals(Convert.ChangeType(value, stored.GetType(), CultureInfo.InvariantCulture));
        }

        internal byte[] NewRecord()
        {
            byte[] record = new byte[recordLength];
            for (int i = 0; i < recordLength; i++) { record[i] = (byte)' '; }
            Records.Add(record);
            return record;
        }

        /// <summary>Writes the header, with the record count and today's date, and every record back.</summary>
        internal void Save()
        {
            DateTime today = DateTime.Today;
            header[1] = (byte)(today.Year - 1900);
            header[2] = (byte)today.Month;
            header[3] = (byte)today.Day;
            BitConverter.GetBytes(Records.Count).CopyTo(header, 4);
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                stream.Write(header, 0, header.Length);
                foreach (byte[] record in Records) { stream.Write(record, 0, record.Length); }
                stream.WriteByte(0x1A);
            }
        }
    }
}
