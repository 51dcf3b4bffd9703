using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 关键词搜索与词库：按关键词从新闻源找文章，取动态关键词，按自定义词库取相关词。
	/// </summary>
	public class PageSearcher
	{
		/// <summary>
		/// 动态采集：按动态关键词表搜索
		/// </summary>
		public static bool DynamicGatherNews;
		private static List<string[]> wordbook;

		/// <summary>
		/// 自定义词库，每行一组相关词，以逗号分隔
		/// </summary>
		public static string WordbookFile
		{
			get { return Path.Combine(CollectorSetting.DataFolder, "wordbook.txt"); }
		}

		public static List<UrlItem> Search(string keywords)
		{
			return SearchPathList(false, keywords.Split(new string[] { "\r\n", ";", "；", "，", "," }, StringSplitOptions.RemoveEmptyEntries));
		}

		/// <summary>
		/// 各关键词的新闻（不重复）；dynamic 时跳过“标签:”行
		/// </summary>
		public static List<UrlItem> SearchPathList(bool dynamic, string[] keywords)
		{
			List<UrlItem> list = new List<UrlItem>();
			foreach (string keyword in keywords)
			{
				if (dynamic && keyword.TrimEnd().EndsWith(":"))
					continue;
				foreach (UrlItem item in new GoogleNewsSource().GetEntryList(keyword.Trim(), 10))
				{
					if (!list.Exists(x => x.Url == item.Url))
						list.Add(item);
				}
			}
			return list;
		}

		public static void ReloadCustomWordbook()
		{
			wordbook = new List<string[]>();
			if (File.Exists(WordbookFile))
			{
				foreach (string line in File.ReadAllLines(WordbookFile, Encoding.UTF8))
				{
					string[] words = line.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries).Select(w => w.Trim()).ToArray();
					if (words.Length > 0)
						wordbook.Add(words);
				}
			}
		}

		/// <summary>
		/// 百度风云榜上的前 count 个关键词
		/// </summary>
		public List<string> GetDynamicKeywordsFromBaiduTop(int count)
		{
			return new BaiduNewsSource().GetEntryList("", count).ConvertAll(u => u.Name);
		}

		/// <summary>
		/// 动态关键词插件给出的热门标签关键词，至多 count 个
		/// </summary>
		public List<string> GetDynamicKeywordsHotTag1(int count)
		{
			return DynamicKeywordManager.Instance.GetKeywords("hot").Take(count).ToList();
		}

		/// <summary>
		/// 词库中与关键词同组的词
		/// </summary>
		public List<string> GetGroupWords(string keywords)
		{
			if (wordbook == null)
				ReloadCustomWordbook();
			string[] keys = keywords.Split(new string[] { "\r\n", ";", "；", "，", "," }, StringSplitOptions.RemoveEmptyEntries);
			List<string> words = new List<string>();
			foreach (string[] group in wordbook)
			{
				if (group.Any(w => keys.Contains(w)))
					words.AddRange(group.Where(w => !keys.Contains(w) && !words.Contains(w)));
			}
			return words;
		}
	}
}
