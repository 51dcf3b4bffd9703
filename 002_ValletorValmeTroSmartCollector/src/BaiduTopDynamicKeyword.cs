using System.Collections.Generic;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 百度风云榜的动态关键词：标签为榜单分类（hot 为热点），词为该分类的上榜关键词
	/// </summary>
	public class BaiduTopDynamicKeyword : AbstractDynamicKeyword
	{
		public override string Name
		{
			get { return "BaiduTop"; }
		}

		public override List<string> GetTags()
		{
			return new List<string> { "hot" };
		}

		public override string[] GetKeywords(string tag)
		{
			return new BaiduNewsSource().GetEntryList(tag, 0).ConvertAll(u => u.Name).ToArray();
		}

		public override List<string> SelectTags()
		{
			return GetTags();
		}
	}
}
