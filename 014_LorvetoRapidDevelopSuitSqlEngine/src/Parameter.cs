/*
 * Holds a named SQL parameter whose value is parsed once, at construction, from a string by its
 * SqlType. Equality and hashing use only the name and type, so two parameters with different
 * values compare equal.
 */
using System;

namespace Lorveto.RapidDevelopSuit.SqlEngine
{
	[Serializable]
	public class Parameter : ICloneable
	{
		#region Fields
		readonly string _name;
		readonly SqlType _sqlType;
		readonly string _stringValue;
		readonly object _value;
		#endregion

		#region Constructor
		public Parameter(string name, SqlType sqlType, string stringValue)
		{
			if (name == null)
				throw new ArgumentNullException("name");
			if (sqlType == null)
				throw new ArgumentNullException("sqlType");
			if (name == String.Empty)
				throw new ArgumentException("The parameter 'name' cann't be empty");
			_name = name;
			_sqlType = sqlType;
			_stringValue = stringValue;
			if (null != _stringValue)
			{
				// Any exception thrown while parsing escapes the constructor, because nothing
				// catches it here.
				_value = _sqlType.ParseStringValue(_stringValue);
			}
			else
			{
				_value = null;
			}
		}

		#endregion

		#region Properties
		public string Name
		{
			get { return _name; }
		}

		public SqlType SqlType
		{
			get { return _sqlType; }
		}

		public object Value
		{
			get { return _value; }
		}
		#endregion

		#region Methods

		public override bool Equals(object obj)
		{
			if (obj == this)
				return true;
			var rhs = obj as Parameter;
			if (null == rhs)
				return false;
			return Equals(rhs, true);
		}

		/// <summary>
		/// When isTypeSensitive is true, rhs must be exactly Parameter, so a subclass instance
		/// never equals a plain Parameter.
		/// </summary>
		protected bool Equals(Parameter rhs, bool isTypeSensitive)
		{
			if (isTypeSensitive)
			{
				if (typeof(Parameter) != rhs.GetType())
				{
					return false;
				}
			}
			if (!SqlType.Equals(rhs.SqlType) ||
				 !Name.Equals(rhs.Name))
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			// Adding the type and name hashes keeps GetHashCode consistent with Equals, since both
			// ignore the value.
			var hc = 0;
			if (_sqlType != null)
				hc += _sqlType.GetHashCode();
			if (_name != null)
				hc += _name.GetHashCode();
			return hc;
		}

		public override string ToString()
		{
			return ":" + _name;
		}

		public Parameter Clone()
		{
			// A shallow copy shares the same SqlType and parsed value instances with the original.
			var obj = (Parameter)MemberwiseClone();
			return obj;
		}
		#endregion

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return Clone();
		}

		#endregion


	}
}
