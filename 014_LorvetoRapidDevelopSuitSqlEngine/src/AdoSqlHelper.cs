using System.Data;
using System.Data.SQLite;

namespace Lorveto.RapidDevelopSuit.SqlEngine
{
	/// <summary>
	/// Runs SqlStrings on a data source, one connection per call, binding the parameters' values
	/// to the '?' marks in order.
	/// </summary>
	public class AdoSqlHelper
	{
		readonly DataSource _dataSource;

		public AdoSqlHelper(DataSource dataSource)
		{
			_dataSource = dataSource;
		}

		public int ExecuteNonQuery(SqlString sql)
		{
			using (SQLiteConnection conn = Open())
			using (SQLiteCommand cmd = CreateCommand(conn, sql))
				return cmd.ExecuteNonQuery();
		}

		public object ExecuteScalar(SqlString sql)
		{
			using (SQLiteConnection conn = Open())
			using (SQLiteCommand cmd = CreateCommand(conn, sql))
				return cmd.ExecuteScalar();
		}

		public DataSet GetDataSet(SqlString sql)
		{
			using (SQLiteConnection conn = Open())
			using (SQLiteCommand cmd = CreateCommand(conn, sql))
			{
				DataSet ds = new DataSet();
				new SQLiteDataAdapter(cmd).Fill(ds);
				return ds;
			}
		}

		SQLiteConnection Open()
		{
			SQLiteConnection conn = _dataSource.CreateConnection();
			conn.Open();
			return conn;
		}

		static SQLiteCommand CreateCommand(SQLiteConnection conn, SqlString sql)
		{
			SQLiteCommand cmd = new SQLiteCommand(sql.ToString(), conn);
			foreach (Parameter param in sql.Parameters)
				cmd.Parameters.Add(new SQLiteParameter(param.Value));
			return cmd;
		}
	}
}
