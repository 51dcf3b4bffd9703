// Stands in for System.Data.SQLite (SQLiteConnection, SQLiteTransaction, SQLiteCommand, SQLiteParameter,
// SQLiteDataAdapter), the SQLite ADO.NET provider: its NuGet package brings no native library that loads
// here. Only the members 011 (Valletor.ValmeTro.Measure) calls are declared; each hands on to Mono's
// Mono.Data.Sqlite (Debian package libmono-sqlite4.0-cil), whose classes are sealed and so are wrapped.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    public class SQLiteConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public SQLiteConnection(string connectionString)
        {
            Inner = new SqliteConnection(connectionString);
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }

        public SQLiteTransaction BeginTransaction()
        {
            return new SQLiteTransaction(this, Inner.BeginTransaction());
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public class SQLiteTransaction
    {
        internal readonly SqliteTransaction Inner;

        internal SQLiteTransaction(SQLiteConnection connection, SqliteTransaction inner)
        {
            Connection = connection;
            Inner = inner;
        }

        public SQLiteConnection Connection { get; private set; }

        public void Commit()
        {
            Inner.Commit();
        }
    }

    public class SQLiteParameter
    {
        public SQLiteParameter(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
    }

    public class SQLiteCommand : IDisposable
    {
        internal readonly SqliteCommand Inner;
        private readonly List<SQLiteParameter> parameters = new List<SQLiteParameter>();

        public SQLiteCommand(string commandText, SQLiteConnection connection)
        {
            Inner = new SqliteCommand(commandText, connection.Inner);
        }

        public SQLiteCommand(string commandText, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            Inner = new SqliteCommand(commandText, connection.Inner, transaction.Inner);
        }

        public IList<SQLiteParameter> Parameters
        {
            get { return parameters; }
        }

        /// <summary>
        /// Binds the parameters in order, for the positional ? marks of the command text.
        /// </summary>
        internal SqliteCommand Bound()
        {
            Inner.Parameters.Clear();
            foreach (SQLiteParameter p in parameters)
            {
                Inner.Parameters.Add(new SqliteParameter { Value = p.Value ?? DBNull.Value });
            }
            return Inner;
        }

        public int ExecuteNonQuery()
        {
            return Bound().ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return Bound().ExecuteScalar();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public class SQLiteDataAdapter
    {
        private readonly SQLiteCommand command;

        public SQLiteDataAdapter(SQLiteCommand command)
        {
            this.command = command;
        }

        public int Fill(DataSet dataSet)
        {
            return new SqliteDataAdapter(command.Bound()).Fill(dataSet);
        }
    }
}
