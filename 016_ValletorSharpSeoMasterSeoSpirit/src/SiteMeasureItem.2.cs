using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Core;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	/// <summary>
	/// Indexed-pages measure item. Rank type, persistence and instant flags all come from
	/// MeasureItem, since none are overridden here.
	/// </summary>
	public class SiteMeasureItem : MeasureItem
	{
		private IQuerySite querySite;

        protected override MeasureValue GetMeasureImpl()
		{
            return null;
		}

		public override string GetMeasureValueHtml(MeasureValue mv)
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
