using System;
using System.Web;
using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 外链数量统计
    /// </summary>
    public class OutLinkCountMeasureItem : MeasureItem
    {
        /// <summary>
        /// Takes the page content with its base address and a URL pattern, and returns the matching
        /// links as UrlItem entries.
        /// </summary>
        public UrlItem[] Extract(Uri baseuri,string content,string urlpattern)
        {
            return null;
        }

        protected override MeasureValue GetMeasureImpl()
        {
            return null;
        }

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            // An empty string renders no HTML for the measured value.
            return "";
        }

        #region implement interface of MeasureParam
        public override string Description
        {
            get { return string.Empty; }
        }
        #endregion
    }
}
