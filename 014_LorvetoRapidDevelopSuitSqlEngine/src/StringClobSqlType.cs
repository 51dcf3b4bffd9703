using System;

namespace Lorveto.RapidDevelopSuit.SqlEngine
{
	/// <summary>
	/// A long text column (clob).
	/// </summary>
	[Serializable]
	public class StringClobSqlType : StringSqlType
	{
		public StringClobSqlType()
		{
		}

		public StringClobSqlType(int length) : base(length)
		{
		}
	}
}
