using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class BaiduIndexMeasureItemCreator : MeasureItemCreator
    {
        /// <summary>
        /// Builds one index measurement item for the keyword, with the engine URL taken from the
        /// created site.
        /// </summary>
        public override MeasureItem CreateItem(MeasureParam mp, string tagname)
        {
            IKeyWordQueryEngineSite site = CreateSite(mp.param, mp.keyword);
            MeasureIndex index = GetMeasureIndex(site, mp.tbname, mp.pagesize);
            MeasureItem item = new MeasureItem();
            item.SEName = site.QueryEngineUrl;
            item.KeyWord = mp.keyword;
            item.MeasureIndex = index;
            // PageCount is the remainder of total items over page size, e.g. 95 items with
            // pagesize 10 gives 5. A pagesize of 0 throws DivideByZeroException.
            item.PageCount = (int)index.TotalItemCount.Value % mp.pagesize;
            return item;
        }
        /// <summary>
        /// Wraps the named engine's detail in a new site object.
        /// </summary>
        public IQueryEngineSite GetQuerySiteDetail(string sename)
        {
            QueryEngine en = FreeUtility.GetQueryEngine(sename,false);
            QueryEngineSite site = new QueryEngineSite();
            site.QueryEngineDetail = en;
            return site;
        }

        public override MeasureParam GetParam(SiteInfo si, string type, string param)
        {
            return si.Param;
        }
    }
}
