using System;

namespace Lorveto.RapidDevelopSuit.SqlEngine
{
	/// <summary>
	/// A stored database connection; the connection string names the SQLite file
	/// ("Data Source=file.db").
	/// </summary>
	[Serializable]
	public class DataSourceItem
	{
		string _connectionString = "";

		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}

		public DataSource GetDataSource()
		{
			return new DataSource(_connectionString);
		}
	}
}
