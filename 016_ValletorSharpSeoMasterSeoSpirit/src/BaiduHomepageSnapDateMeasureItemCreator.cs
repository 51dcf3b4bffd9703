/*
 * Builds measure items and their parameters: GetParam turns a site, a type and a serialized string
 * into a MeasureParamSE, and CreateItem attaches a parameter to a new item.
 */
namespace Valletor.SharpSeoMaster.SeoSpirit
{
    using Valletor.ValmeTro.Measure;
    using System.Runtime.CompilerServices;

    public class BaiduHomepageSnapDateMeasureItemCreator : MeasureItemCreator
    {
        /// <summary>
        /// Each call returns a new item holding mp as given.
        /// </summary>
        public override MeasureItem CreateItem(MeasureParam mp, string tagname)
        {
            BaiduHomepageSnapDateMeasureItem item = new BaiduHomepageSnapDateMeasureItem();
            item.Param = mp;
            return item;
        }

        public override MeasureParam GetParam(SiteInfo si, string type, string param)
        {
            MeasureParamSE p = new MeasureParamSE();
            p.Site = si;
            p.MeasureType = type;
            // Parsing of the param string is left to MeasureParamSE.
            p.Deserialize(param);
            return p;
        }
    }
}
