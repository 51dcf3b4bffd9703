using System;

namespace Lorveto.RapidDevelopSuit.SqlEngine
{
	/// <summary>
	/// A string column of the given length (varchar).
	/// </summary>
	[Serializable]
	public class StringSqlType : SqlType
	{
		public StringSqlType()
		{
		}

		public StringSqlType(int length) : base(length)
		{
		}

		public override object ParseStringValue(string value)
		{
			return value;
		}
	}
}
