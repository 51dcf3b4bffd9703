using System.Windows.Forms;
using Valletor.ValmeTro.Measure; 
using Valletor.ValmeTro.Measure.UI;
using Valletor.ValmeTro.Core;


namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class PREvalMeasureItemCreator : MeasureItemCreator
    {
        /// <summary>
        /// Returns null, so no measure item is produced for this tag.
        /// </summary>
        public override MeasureItem CreateItem(MeasureParam mp, string tagname)
        {
            return null;
        }

        public override MeasureParam GetParam(SiteInfo si, string type, string param)
        {
            // Parameter creation is left entirely to the base creator.
            return base.GetParam(si, type, param);
        }
    }
}
