using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Core;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	/// <summary>
	/// Backlink measure item. Apart from the value, HTML and description, it keeps MeasureItem's
	/// defaults for ranking and both flags.
	/// </summary>
	public class LinkMeasureItem : MeasureItem
	{
		private IQueryLink queryLink;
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
