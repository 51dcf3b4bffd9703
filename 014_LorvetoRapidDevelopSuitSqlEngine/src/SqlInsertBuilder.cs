using System.Collections.Generic;

namespace Lorveto.RapidDevelopSuit.SqlEngine
{
	public class SqlInsertBuilder
	{
		readonly Dialect _dialect;
		string _tableName;
		readonly List<string> _columns = new List<string>();
		readonly List<Parameter> _values = new List<Parameter>();

		public SqlInsertBuilder(Dialect dialect)
		{
			_dialect = dialect;
		}

		public SqlInsertBuilder SetTableName(string tableName)
		{
			_tableName = tableName;
			return this;
		}

		public SqlInsertBuilder AddColumn(string columnName, Parameter value)
		{
			_columns.Add(_dialect.QuoteForColumnName(columnName));
			_values.Add(value);
			return this;
		}

		public SqlString ToSqlString()
		{
			string marks = string.Join(", ", _values.ConvertAll(v => "?").ToArray());
			return new SqlString("INSERT INTO " + _dialect.QuoteForTableName(_tableName) + " (" +
				string.Join(", ", _columns.ToArray()) + ") VALUES (" + marks + ")", _values);
		}
	}
}
