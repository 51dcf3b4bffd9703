namespace Lorveto.RapidDevelopSuit.SqlEngine
{
	/// <summary>
	/// How the database writes names and column types (SQLite).
	/// </summary>
	public class Dialect
	{
		public virtual string QuoteForTableName(string name)
		{
			return Quote(name);
		}

		public virtual string QuoteForColumnName(string name)
		{
			return Quote(name);
		}

		public virtual string GetTypeName(SqlType type)
		{
			if (type is StringClobSqlType)
				return "text";
			return "varchar(" + type.Length + ")";
		}

		internal static string Quote(string name)
		{
			return "\"" + name.Replace("\"", "\"\"") + "\"";
		}
	}
}
