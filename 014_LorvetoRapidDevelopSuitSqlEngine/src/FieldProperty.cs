using System;

namespace Lorveto.RapidDevelopSuit.SqlEngine
{
	/// <summary>
	/// One mapped field of an entity: its name, column and column type.
	/// </summary>
	[Serializable]
	public class FieldProperty
	{
		public string Name { get; set; }
		public string ColumnName { get; set; }
		public bool IsIdentity { get; set; }
		public bool IsPrimaryKey { get; set; }
		public bool IsNullable { get; set; }
		public SqlType SqlType { get; set; }
	}
}
