/*
 * Resolves the link-query engine for the param's search-engine name on first use, then reuses it
 * from queryLink.
 */
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Core;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	public partial class LinkMeasureItem : MeasureItem
	{
		private IQueryLink queryLink;

		private IQueryLink QueryLink
		{
			get
			{
				if (queryLink == null)
				{
					// The cast throws if Param is not a MeasureParamSE.
					queryLink = MeasureKinds.GetEngine(((MeasureParamSE)Param).SearchEngineName);
				}
				return queryLink;
			}
		}
	}
}
