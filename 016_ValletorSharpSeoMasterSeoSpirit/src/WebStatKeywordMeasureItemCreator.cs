using System.Windows.Forms;
using Valletor.ValmeTro.Measure;
using Core=Valletor.ValmeTro.Core;
using MeasureSdaDb;
using WEF.Db;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Creator whose overrides both return null, so callers get neither a measure item nor a
    /// parameter from it.
    /// </summary>
    public class WebStatKeywordMeasureItemCreator : MeasureItemCreator
    {
        public override MeasureItem CreateItem(MeasureParam mp, string tagname)
        {
            return null;
        }

        public override MeasureParam GetParam(Valletor.ValmeTro.Measure.SiteInfo si, string type, string param)
        {
            return null;
        }
    }
}
