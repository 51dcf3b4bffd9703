using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 栏目：顺序采集时按关键词逐个采集
	/// </summary>
	public class Column
	{
		public bool Ordered;
	}

	public enum CollectorMode
	{
		Smart,
		Custom
	}

	public enum RearrangeFragmentMode
	{
		Single,
		Multiple
	}

	/// <summary>
	/// 栏目配置：按入口地址采集（CollectorRunner）所用的部分
	/// </summary>
	public partial class ColumnConfig
	{
		/// <summary>
		/// SearchEngineList 中的来源：新闻、论坛、博客、知道、英文
		/// </summary>
		public const string SOURCE_NEWS = "news";
		public const string SOURCE_BBS = "bbs";
		public const string SOURCE_BLOG = "blog";
		public const string SOURCE_ZHIDAO = "zhidao";
		public const string SOURCE_ENGLISH = "english";

		/// <summary>
		/// 入口地址，{0} 处填入关键词，如 http://www.bing.com/search?q={0}
		/// </summary>
		public string EntryUrl;
		/// <summary>
		/// 入口页中文章链接须匹配的正则，空为全部链接
		/// </summary>
		public string UrlPattern;
		public bool AutoPublish;
		public int FilterAfterDays = 7;
		public bool SkipFilter;
		/// <summary>
		/// 只自动发布此日期之后的文章（SkipFilter 时）
		/// </summary>
		public string CollectDateFrom;

		[XmlIgnore]
		public CollectorSite CollectorSite;

		/// <summary>
		/// 规则采集：列表与内容模板、可用规则数与规则
		/// </summary>
		public string ListTemplateID;
		public string ContentTemplateID;
		public int CollectorOK;
		public List<CollectorRule> Rules = new List<CollectorRule>();

		public ColumnConfig(string name, string listTemplateId, int collectorOK, string contentTemplateId, List<CollectorRule> rules, List<string> properties)
		{
			ColumnName = name;
			ListTemplateID = listTemplateId;
			CollectorOK = collectorOK;
			ContentTemplateID = contentTemplateId;
			Rules = rules ?? new List<CollectorRule>();
			Properties = properties;
		}

		[XmlIgnore]
		internal Queue<string> keywordQueue;

		public string[] NormalKeyword
		{
			get
			{
				return string.IsNullOrEmpty(Keywords) ? new string[0]
					: Keywords.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			}
		}

		public bool OrderCollect()
		{
			return Ordered;
		}

		private Queue<string> KeywordQueue
		{
			get
			{
				if (keywordQueue == null || keywordQueue.Count == 0)
					keywordQueue = new Queue<string>(NormalKeyword);
				return keywordQueue;
			}
		}

		public string GetNextKeyword()
		{
			return KeywordQueue.Count == 0 ? "" : KeywordQueue.Dequeue();
		}

		public int GetRemainKeywordsCount()
		{
			return KeywordQueue.Count;
		}
	}
}
