using System;
using System.Collections.Generic;

namespace Lorveto.RapidDevelopSuit.SqlEngine
{
	/// <summary>
	/// A table mapping: the entity name, its table and its fields.
	/// </summary>
	[Serializable]
	public class Entity
	{
		readonly FieldPropertyList _properties = new FieldPropertyList();

		public string Name { get; set; }
		public string Table { get; set; }

		public FieldPropertyList Properties
		{
			get { return _properties; }
		}

		/// <summary>
		/// The fields that tell a stored row again in incremental saving: the key fields whose
		/// value the row carries (identity fields are made by the database).
		/// </summary>
		public List<FieldProperty> GetIncreasementIdentities()
		{
			return _properties.FindAll(p => p.IsPrimaryKey && !p.IsIdentity);
		}
	}

	[Serializable]
	public class FieldPropertyList : List<FieldProperty>
	{
		/// <summary>
		/// The field of that name, or null.
		/// </summary>
		public FieldProperty this[string name]
		{
			get { return Find(p => p.Name == name); }
		}
	}
}
