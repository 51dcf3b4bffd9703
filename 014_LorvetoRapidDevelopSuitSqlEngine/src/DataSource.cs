using System.Data.SQLite;

namespace Lorveto.RapidDevelopSuit.SqlEngine
{
	/// <summary>
	/// An open-able database: its connection string and dialect.
	/// </summary>
	public class DataSource
	{
		readonly string _connectionString;
		readonly Dialect _dialect = new Dialect();

		public DataSource(string connectionString)
		{
			_connectionString = connectionString;
		}

		public Dialect DbDialect
		{
			get { return _dialect; }
		}

		public SQLiteConnection CreateConnection()
		{
			return new SQLiteConnection(_connectionString);
		}
	}
}
