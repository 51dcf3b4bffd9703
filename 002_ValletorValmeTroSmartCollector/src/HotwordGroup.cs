/*
 * Groups hotword items for HotwordConfig's replacement. Lookups by ID or keyword scan the list
 * with exact, case-sensitive comparison, and the indexer returns null when no keyword matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	public class HotwordGroup : Locatable
	{
		private List<HotwordItem> items = new List<HotwordItem>();
		public List<HotwordItem> Items
		{
			get
			{
				return items;
			}
			set
			{
				items = value;
			}
		}
		public HotwordGroup()
		{ }

		public bool Contains(string id)
		{
			bool success = false;
			foreach (var item in items)
			{
				if (item.ID == id)
				{
					success = true;
					break;
				}
			}
			return success;
		}

		private HotwordItem GetItem(string keyword)
		{
			HotwordItem item = items
				.Where(x => x.Keyword == keyword)
				.FirstOrDefault<HotwordItem>();

			return item;
		}
		/// <summary>
		/// 获取词
		/// </summary>
		/// <param name="keyword"></param>
		/// <returns></returns>
		public HotwordItem this[string keyword]
		{
			get
			{
				return GetItem(keyword);
			}
		}
		/// <summary>
		/// An item whose keyword is already present is dropped without notice, so the first item
		/// keeps its address.
		/// </summary>
		public void AddItem(HotwordItem item)
		{
			//禁止添加相同关键词的词汇对
			if (items.Where(x => x.Keyword == item.Keyword).Count() > 0)
			{
				return;
			}
			items.Add(item);
		}
	}
}
