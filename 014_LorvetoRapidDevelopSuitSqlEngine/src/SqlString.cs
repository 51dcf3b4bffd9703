using System.Collections.Generic;

namespace Lorveto.RapidDevelopSuit.SqlEngine
{
	/// <summary>
	/// SQL text whose values stand as '?' marks, with the parameters bound to them in order.
	/// </summary>
	public class SqlString
	{
		readonly string _sql;
		readonly List<Parameter> _parameters;

		public SqlString(string sql) : this(sql, new Parameter[0])
		{
		}

		public SqlString(string sql, IEnumerable<Parameter> parameters)
		{
			_sql = sql;
			_parameters = new List<Parameter>(parameters);
		}

		public List<Parameter> Parameters
		{
			get { return _parameters; }
		}

		public override string ToString()
		{
			return _sql;
		}
	}
}
