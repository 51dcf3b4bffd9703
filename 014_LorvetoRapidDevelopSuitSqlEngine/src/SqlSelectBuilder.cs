using System.Collections.Generic;

namespace Lorveto.RapidDevelopSuit.SqlEngine
{
	/// <summary>
	/// SELECT select-clause FROM from-clause [WHERE where-clause]; the clauses are SQL text as
	/// given, only the where clause carries parameters.
	/// </summary>
	public class SqlSelectBuilder
	{
		readonly Dialect _dialect;
		string _selectClause = "*";
		string _fromClause;
		SqlString _whereClause;

		public SqlSelectBuilder(Dialect dialect)
		{
			_dialect = dialect;
		}

		public SqlSelectBuilder SetSelectClause(string selectClause)
		{
			_selectClause = selectClause;
			return this;
		}

		public SqlSelectBuilder SetFromClause(string fromClause)
		{
			_fromClause = fromClause;
			return this;
		}

		public SqlSelectBuilder SetWhereClause(SqlString whereClause)
		{
			_whereClause = whereClause;
			return this;
		}

		public SqlString ToSqlString()
		{
			string sql = "SELECT " + _selectClause + " FROM " + _fromClause;
			if (_whereClause == null || _whereClause.ToString().Trim() == "")
				return new SqlString(sql);
			return new SqlString(sql + " WHERE " + _whereClause, _whereClause.Parameters);
		}
	}
}
