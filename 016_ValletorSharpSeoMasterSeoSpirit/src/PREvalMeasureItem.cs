using System;
using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// PR输出值: the homepage's PR divided among its outbound links.
    /// </summary>
    public class PREvalMeasureItem : MeasureItem
    {
        protected override MeasureValue GetMeasureImpl()
        {
            double pr;
            double.TryParse(new GoogleSite(GoogleCookie.GetGoogleCookie()).GetRank(Param.Site.Host), out pr);
            int outlinks = OutLinkCountMeasureItem.CountOutLinks(Param.Site);
            MeasureValue mv = new MeasureValue();
            mv.Value = (outlinks == 0 ? pr : pr / outlinks).ToString("0.###");
            return mv;
        }

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            return mv.Value;
        }

        public override string Description
        {
            get { return "PR输出值"; }
        }

        public override bool NeedPersistence
        {
            get { return false; }
        }
    }
}
