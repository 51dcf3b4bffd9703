/*
 * Plugs keyword-visit measures into the measure framework. GetParam builds a KeywordMeasureParam
 * holding the site, the measure type and the keyword, and CreateItem wraps a given parameter in a
 * new WebStatKeywordMeasureItem, ignoring the tag name.
 */
using System.Windows.Forms;
using Valletor.ValmeTro.Measure;
using Core=Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Makes the keyword-visits item; the param string is the keyword.
    /// </summary>
    public class WebStatKeywordMeasureItemCreator : MeasureItemCreator
    {
        public override MeasureItem CreateItem(MeasureParam mp, string tagname)
        {
            WebStatKeywordMeasureItem item = new WebStatKeywordMeasureItem();
            item.Param = mp;
            return item;
        }

        public override MeasureParam GetParam(Valletor.ValmeTro.Measure.SiteInfo si, string type, string param)
        {
            KeywordMeasureParam p = new KeywordMeasureParam();
            p.Site = si;
            p.MeasureType = type;
            p.Keyword = param;
            return p;
        }
    }
}
