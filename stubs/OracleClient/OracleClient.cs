// Stand-in for System.Data.OracleClient, which needs Oracle's native client and an Oracle server that
// can't be had here. It has only the members Service1 calls, and hands the given SQL to SQLite
// (Mono.Data.Sqlite) on the file named after the connection string's Data Source: MAXIMOPROGRESS.db
// in the current directory.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
    public sealed class OracleConnection
    {
        internal readonly SqliteConnection Sqlite;

        public OracleConnection(string connectionString)
        {
            var settings = new DbConnectionStringBuilder { ConnectionString = connectionString };
            Sqlite = new SqliteConnection("Data Source=" + settings["Data Source"] + ".db");
        }

        public void Open() { Sqlite.Open(); }

        public void Close() { Sqlite.Close(); }
    }

    public sealed class OracleCommand
    {
        private readonly string commandText;

        public OracleCommand(string commandText) { this.commandText = commandText; }

        public OracleConnection Connection { get; set; }

        public OracleDataReader ExecuteReader()
        {
            return new OracleDataReader(new SqliteCommand(commandText, Connection.Sqlite).ExecuteReader());
        }
    }

    public sealed class OracleDataReader
    {
        private readonly SqliteDataReader reader;

        internal OracleDataReader(SqliteDataReader reader) { this.reader = reader; }

        public bool Read() { return reader.Read(); }

        public int GetOrdinal(string name) { return reader.GetOrdinal(name); }

        public string GetString(int i) { return reader.GetString(i); }

        public float GetFloat(int i) { return reader.GetFloat(i); }

        public bool IsDBNull(int i) { return reader.IsDBNull(i); }

        public void Close() { reader.Close(); }
    }
}
