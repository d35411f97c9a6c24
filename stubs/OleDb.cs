// Stand-in for the OLE DB client (System.Data.OleDb), which Mono does not implement; compiled into
// the program only off Windows. It reads the .udl file named by "File name=", drops its Provider and
// hands the rest of the init string to a MariaDB server through MySqlConnector, binding the "?"
// markers by position as OLE DB does. Each result is read in full before it is returned, so a reader
// may stay open while the next command runs on the same connection.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using MySqlConnector;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private readonly string udl;
        internal MySqlConnection Connection;

        public OleDbConnection(string connectionString)
        {
            udl = new DbConnectionStringBuilder { ConnectionString = connectionString }["File name"].ToString();
        }

        public void Open()
        {
            string init = string.Concat(File.ReadAllLines(udl, Encoding.Unicode).Where(l => !l.StartsWith("[") && !l.StartsWith(";")));
            DbConnectionStringBuilder settings = new DbConnectionStringBuilder { ConnectionString = init };
            settings.Remove("Provider");
            Connection = new MySqlConnection(settings.ConnectionString);
            Connection.Open();
        }

        public void Close() => Connection.Close();
    }

    public class OleDbParameterCollection
    {
        internal readonly List<object> Values = new List<object>();

        public void AddWithValue(string parameterName, object value)
        {
            Values.Add(value);
        }
    }

    public class OleDbCommand
    {
        private readonly string commandText;
        private readonly OleDbConnection connection;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            commandText = cmdText;
            this.connection = connection;
        }

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public OleDbDataReader ExecuteReader()
        {
            string[] parts = commandText.Split('?');
            StringBuilder sql = new StringBuilder(parts[0]);
            for (int i = 1; i < parts.Length; i++)
                sql.Append("@p").Append(i).Append(parts[i]);
            using (MySqlCommand cmd = new MySqlCommand(sql.ToString(), connection.Connection))
            {
                for (int i = 0; i < Parameters.Values.Count; i++)
                    cmd.Parameters.AddWithValue("@p" + (i + 1), Parameters.Values[i]);
                using (MySqlDataReader reader = cmd.ExecuteReader())
                    return new OleDbDataReader(reader);
            }
        }

        /// <summary>
        /// Nothing to release: the MariaDB command lives only inside ExecuteReader.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class OleDbDataReader
    {
        private readonly List<string> names = new List<string>();
        private readonly List<object[]> rows = new List<object[]>();
        private int current = -1;

        internal OleDbDataReader(MySqlDataReader reader)
        {
            for (int i = 0; i < reader.FieldCount; i++)
                names.Add(reader.GetName(i));
            while (reader.Read())
            {
                object[] row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
        }

        public bool HasRows => rows.Count > 0;

        public bool Read() => ++current < rows.Count;

        public int GetOrdinal(string name)
        {
            int i = names.FindIndex(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0) throw new IndexOutOfRangeException(name);
            return i;
        }

        public object GetValue(int ordinal) => rows[current][ordinal];

        public bool IsDBNull(int ordinal) => GetValue(ordinal) is DBNull;

        public string GetString(int ordinal) => (string)GetValue(ordinal);

        public DateTime GetDateTime(int ordinal) => (DateTime)GetValue(ordinal);

        public int GetInt32(int ordinal) => (int)GetValue(ordinal);

        public void Close() => rows.Clear();
    }
}
