/*
 * Supplies PREvalMeasureItem objects to the measure framework. CreateItem wraps the given
 * parameter in a new item and ignores the tag name, while GetParam just returns the base class's
 * parameter.
 */
using System.Windows.Forms;
using Valletor.ValmeTro.Measure; 
using Valletor.ValmeTro.Core;


namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class PREvalMeasureItemCreator : MeasureItemCreator
    {
        public override MeasureItem CreateItem(MeasureParam mp, string tagname)
        {
            PREvalMeasureItem item = new PREvalMeasureItem();
            item.Param = mp;
            return item;
        }

        public override MeasureParam GetParam(SiteInfo si, string type, string param)
        {
            return base.GetParam(si, type, param);
        }
    }
}
