// Stand-in for System.Data.SqlServerCe (SQL Server Compact's ADO.NET classes), which no registry
// serves here. It hands the SQL to SQLite through Mono.Data.Sqlite and opens the file named by
// "Data Source"; the other keys of the connection string are kept as written and not used.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();

        public string ConnectionString { get; set; }

        public void Open()
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            Inner.ConnectionString = "Data Source=" + builder["Data Source"];
            Inner.Open();
        }

        public void Close() => Inner.Close();

        public SqlCeCommand CreateCommand() => new SqlCeCommand(null, this);
    }

    public sealed class SqlCeCommand : IDisposable
    {
        internal readonly SqliteCommand Inner;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            Inner = new SqliteCommand(commandText, connection.Inner);
            Parameters = new SqlCeParameterCollection(Inner);
        }

        public string CommandText { get => Inner.CommandText; set => Inner.CommandText = value; }

        public SqlCeParameterCollection Parameters { get; }

        public int ExecuteNonQuery() => Inner.ExecuteNonQuery();

        public void Dispose() => Inner.Dispose();
    }

    public sealed class SqlCeParameterCollection
    {
        private readonly SqliteCommand _command;

        internal SqlCeParameterCollection(SqliteCommand command) => _command = command;

        public void AddWithValue(string parameterName, object value) =>
            _command.Parameters.AddWithValue(parameterName, value);
    }

    public sealed class SqlCeDataAdapter
    {
        public SqlCeCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet) => new SqliteDataAdapter(SelectCommand.Inner).Fill(dataSet);
    }
}
