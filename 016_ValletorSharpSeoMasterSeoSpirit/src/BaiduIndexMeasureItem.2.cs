using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	/// <summary>
	/// Search-engine index measure item. Rank type and both flags come from MeasureItem, since only
	/// the value, HTML and description are overridden (BaiduIndexMeasureItem.cs holds them).
	/// </summary>
	public partial class BaiduIndexMeasureItem : MeasureItem
	{
	}
}
