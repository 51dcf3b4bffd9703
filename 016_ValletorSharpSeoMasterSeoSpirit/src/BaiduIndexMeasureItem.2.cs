using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	/// <summary>
	/// Search-engine index measure item. Rank type and both flags come from MeasureItem, since only
	/// the value, HTML and description are overridden.
	/// </summary>
	public class BaiduIndexMeasureItem : MeasureItem
	{
		protected override MeasureValue GetMeasureImpl()
		{
            return null;
		}

		public override string GetMeasureValueHtml(Valletor.ValmeTro.Measure.MeasureValue mv)
		{
            return "";
		}

		public override string Description
		{
			get
			{
                return "";
			}
		}
	}
}
