using System;
using System.Collections;

namespace Valletor.ValmeTro.Core
{
	/// <summary>
	/// Locatable 单件的保存与载入：放在 CacheManager 按类型划分的目录中，每个类型一份
	/// </summary>
	public static class XmlSerializer
	{
		static object Manager(Type type)
		{
			return typeof(CacheManager<>).MakeGenericType(type).GetProperty("Instance").GetValue(null, null);
		}

		public static void Serialize(Locatable item)
		{
			object manager = Manager(item.GetType());
			manager.GetType().GetMethod("Save", new Type[] { item.GetType() }).Invoke(manager, new object[] { item });
		}

		/// <summary>
		/// 该类型保存的对象，没有时为 null
		/// </summary>
		public static object Deserialize(Type type)
		{
			object manager = Manager(type);
			IList all = (IList)manager.GetType().GetMethod("GetAll", Type.EmptyTypes).Invoke(manager, null);
			return all.Count == 0 ? null : all[0];
		}
	}
}
