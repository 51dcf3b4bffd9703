using System;
using System.Xml.Serialization;

namespace Lorveto.RapidDevelopSuit.SqlEngine
{
	/// <summary>
	/// The type of a column or parameter: turns the text of a value into the value bound to the
	/// command. Two types are equal when they are of one class and one length.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(StringSqlType))]
	[XmlInclude(typeof(StringClobSqlType))]
	public abstract class SqlType
	{
		int _length;

		protected SqlType()
		{
		}

		protected SqlType(int length)
		{
			_length = length;
		}

		public int Length
		{
			get { return _length; }
			set { _length = value; }
		}

		public abstract object ParseStringValue(string value);

		public override bool Equals(object obj)
		{
			var rhs = obj as SqlType;
			return rhs != null && rhs.GetType() == GetType() && rhs._length == _length;
		}

		public override int GetHashCode()
		{
			return GetType().GetHashCode() + _length;
		}
	}
}
