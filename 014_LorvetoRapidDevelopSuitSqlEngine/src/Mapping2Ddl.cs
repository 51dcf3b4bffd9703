using System.Collections.Generic;

namespace Lorveto.RapidDevelopSuit.SqlEngine
{
	/// <summary>
	/// Writes the CREATE TABLE script of an entity.
	/// </summary>
	public class Mapping2Ddl
	{
		readonly Dialect _dialect;

		public Mapping2Ddl(Dialect dialect)
		{
			_dialect = dialect;
		}

		public string CreateTableScript(Entity entity)
		{
			List<string> lines = new List<string>();
			List<string> keys = new List<string>();
			foreach (FieldProperty field in entity.Properties)
			{
				string column = _dialect.QuoteForColumnName(field.ColumnName);
				lines.Add(column + " " + _dialect.GetTypeName(field.SqlType) + (field.IsNullable ? "" : " NOT NULL"));
				if (field.IsPrimaryKey)
					keys.Add(column);
			}
			if (keys.Count > 0)
				lines.Add("PRIMARY KEY (" + string.Join(", ", keys.ToArray()) + ")");
			return "CREATE TABLE " + _dialect.QuoteForTableName(entity.Table) + " (" + string.Join(", ", lines.ToArray()) + ")";
		}
	}
}
