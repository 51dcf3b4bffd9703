/*
 * Holds the settings for one collection column: the channel and column it belongs to, keywords and
 * filter words, collection options, how titles and content are processed, and link insertion.
 * Keywords are kept as one ';'-separated string that AddKeywords extends. Clone gives an
 * independent copy whose lists can be changed without touching the original.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 栏目配置
	/// </summary>
	public partial class ColumnConfig : Column
	{
		#region 栏目配置
		public Guid ID;
		//栏目中文全路径
		public string ColumnFullname
		{
			// Joins the channel and column names with a slash. For example, ChannelName "News" and
			// ColumnName "Sports" give "News/Sports"; a null name concatenates as empty.
			get { return ChannelName + "/" + ColumnName; }
		}
		/// <summary>
		/// 栏目名称
		/// </summary>
		public string ColumnName;
		/// <summary>
		/// 栏目id
		/// </summary>
		public string ColumnID;
		/// <summary>
		/// 频道名称
		/// </summary>
		public string ChannelName;
		/// <summary>
		/// 频道id
		/// </summary>
		public string ChannelID;
		/// <summary>
		/// 采集模式
		/// </summary>
		public CollectorMode Mode = CollectorMode.Smart;
		/// <summary>
		/// 关键词，以;分割
		/// </summary>
		public string Keywords;
#endregion
		public string DynamicKeywords;
		/// <summary>
		/// 过滤词
		/// </summary>
		public string FilterKeywords;
#region 设置
		//或物理意义
		public bool MustInTitle;
		//且物理意义
		public bool MustInContent;
		//过滤播报
		public bool FilterBadword;
		//过滤文章(时间,秒)
		public int InCountentTime;
		/// <summary>
		/// 搜索引擎自定义列表
		/// </summary>
		public List<string> SearchEngineList;
		/// <summary>
		/// 自定义采集
		/// </summary>
		public List<string> CustomCollectorList;
#endregion
#region 处理设置
		//gb2big5
		public bool Gb2big5;
		public string Header;
		public string Footer;
		public bool ClearLinks;
		public bool RefererSource;
		public bool RefererInHeader;
		//标题处理，以便和其它数据源重复时，可以备发布；
		public bool TitleProcess;
		public string TitleTemplate;
		
		public bool NeedRewriteContent;
		public bool NeedRewriteTitle;
		public bool NeedRearrangeFragment;
		public RearrangeFragmentMode RearrangeFragmentMode;
		
		//通配属性处理，如内部新闻，自定义标题前缀
		public List<string> Properties;
		
		//每次采集的数量
		public int NewsLimit;

		public bool AddLink;
		public bool AddBold;
		public List<string> LinkKeywords;
		public string DefaultLink;
		public int LinkLimit;
#endregion
		public ColumnConfig()
		{
		}
		
		public void AddKeywords(string newkeywords)
		{
			// Puts exactly one ';' between the old and new text by trimming any trailing ';'
			// first, so "a;b;" plus "c" gives "a;b;c". When Keywords is null or empty, the new
			// text replaces it.
			Keywords = string.IsNullOrEmpty(Keywords) ? newkeywords : Keywords.TrimEnd(';') + ";" + newkeywords;
		}
		public ColumnConfig Clone()
		{
			// MemberwiseClone copies fields shallowly, so the copy would still share this object's
			// lists; the following lines give it its own lists, and null lists stay null.
			ColumnConfig config = (ColumnConfig)MemberwiseClone();
			config.SearchEngineList = SearchEngineList == null ? null : new List<string>(SearchEngineList);
			config.CustomCollectorList = CustomCollectorList == null ? null : new List<string>(CustomCollectorList);
			config.Properties = Properties == null ? null : new List<string>(Properties);
			config.LinkKeywords = LinkKeywords == null ? null : new List<string>(LinkKeywords);
			// Cleared so the copy does not keep a reference to this instance's keyword queue.
			config.keywordQueue = null;
			return config;
		}
	}
}
