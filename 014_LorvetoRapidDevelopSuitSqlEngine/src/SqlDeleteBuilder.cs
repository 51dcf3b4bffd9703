using System.Collections.Generic;

namespace Lorveto.RapidDevelopSuit.SqlEngine
{
	/// <summary>
	/// DELETE FROM table [WHERE fragment AND fragment ...]; with no fragment every row goes.
	/// </summary>
	public class SqlDeleteBuilder
	{
		readonly Dialect _dialect;
		string _tableName;
		readonly List<string> _whereFragments = new List<string>();

		public SqlDeleteBuilder(Dialect dialect)
		{
			_dialect = dialect;
		}

		public SqlDeleteBuilder SetTableName(string tableName)
		{
			_tableName = tableName;
			return this;
		}

		public SqlDeleteBuilder AddWhereFragment(string fragment)
		{
			_whereFragments.Add(fragment);
			return this;
		}

		public SqlString ToSqlString()
		{
			string sql = "DELETE FROM " + _dialect.QuoteForTableName(_tableName);
			if (_whereFragments.Count > 0)
				sql += " WHERE " + string.Join(" AND ", _whereFragments.ToArray());
			return new SqlString(sql);
		}
	}
}
