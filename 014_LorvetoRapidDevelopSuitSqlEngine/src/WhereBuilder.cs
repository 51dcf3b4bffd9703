using System.Collections.Generic;
using System.Text;

namespace Lorveto.RapidDevelopSuit.SqlEngine
{
	public static class WhereBuilder
	{
		/// <summary>
		/// "c1 = ? AND c2 = ?": a Parameter value is bound, a Parameter holding null or a null
		/// value gives "IS NULL", and any other value is written as the SQL text the caller gives.
		/// </summary>
		public static SqlString ToWhereString(string[] columns, params object[] values)
		{
			StringBuilder sb = new StringBuilder();
			List<Parameter> parameters = new List<Parameter>();
			for (int i = 0; i < columns.Length; i++)
			{
				if (i > 0)
					sb.Append(" AND ");
				sb.Append(Dialect.Quote(columns[i]));
				Parameter param = values[i] as Parameter;
				if (values[i] == null || (param != null && param.Value == null))
				{
					sb.Append(" IS NULL");
				}
				else if (param != null)
				{
					sb.Append(" = ?");
					parameters.Add(param);
				}
				else
				{
					sb.Append(" = ").Append(values[i]);
				}
			}
			return new SqlString(sb.ToString(), parameters);
		}
	}
}
