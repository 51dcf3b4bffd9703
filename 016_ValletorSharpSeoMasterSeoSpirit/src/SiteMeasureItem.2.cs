/*
 * Fetches a host's indexed-page count and the matching query URL. By default it uses the search
 * engine named by the param, resolved once and cached. When the param carries a period, it uses
 * that engine's period-specific detail query instead.
 */
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Core;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	public partial class SiteMeasureItem : MeasureItem
	{
		private IQuerySite querySite;

		private IQuerySite QuerySite
		{
			get
			{
				if (querySite == null)
				{
					querySite = MeasureKinds.GetEngine(((MeasureParamSE)Param).SearchEngineName);
				}
				return querySite;
			}
		}

		private string Period
		{
			get
			{
				SiteDetailParam p = Param as SiteDetailParam;
				// Params that are not SiteDetailParam have no period, so both lookups use the
				// plain engine query.
				return p == null ? null : p.Period;
			}
		}

		private string GetCount(string host)
		{
			// A detail query is looked up only when a period is set; if the engine has none, this
			// falls back to the plain site count.
			IQuerySiteDetail d = string.IsNullOrEmpty(Period) ? null : new SiteDetailMeasureItemCreator().GetQuerySiteDetail(QuerySite.SearchEngineName);
			if (d == null) return QuerySite.GetSiteCount(host);
			switch (Period)
			{
				case "D1": return d.GetSiteCount_D1(host);
				case "W1": return d.GetSiteCount_W1(host);
				case "M1": return d.GetSiteCount_M1(host);
				// Any period other than D1, W1 or M1 takes the yearly count, e.g. "Y1" or an
				// unknown code.
				default: return d.GetSiteCount_Y1(host);
			}
		}

		private string GetQueryUrl(string host)
		{
			// Chooses the source the same way as GetCount, so the URL follows the same period as
			// the count.
			IQuerySiteDetail d = string.IsNullOrEmpty(Period) ? null : new SiteDetailMeasureItemCreator().GetQuerySiteDetail(QuerySite.SearchEngineName);
			if (d == null) return QuerySite.GetQuerySiteUrl(host);
			switch (Period)
			{
				case "D1": return d.GetQuerySiteUrl_D1(host);
				case "W1": return d.GetQuerySiteUrl_W1(host);
				case "M1": return d.GetQuerySiteUrl_M1(host);
				default: return d.GetQuerySiteUrl_Y1(host);
			}
		}
	}

	/// <summary>
	/// Value of an indexed-pages item.
	/// </summary>
	public class SiteMeasureValue : MeasureValue
	{
	}
}
