#region
using System;
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Downloader;
using Valletor.ValmeTro.Core;
#endregion

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 链接有效性监控项.
    /// </summary>
    public class LinkValidateMeasureItem : MeasureItem
    {
       

        #region 方法


        /// <summary>
        /// 将一段Html文本中符合url格式的单独抽离出来
        /// </summary>
        public UrlItem[] Extract(Uri baseuri, string content, string urlpattern)
        {


            return null;
        }

        /// <summary>
        /// Always returns null for this item.
        /// </summary>
        protected override MeasureValue GetMeasureImpl()
        {
            return null;
        }
     

        /// <summary>
        /// Returns an empty string for any value passed in, including null.
        /// </summary>
        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            return "";
        }

        #endregion


        #region 属性



        /// <summary>
        /// Fixed display name, "internal link validity".
        /// </summary>
        public override string Description
        {
            get { return "内链有效性"; }
        } 

        #endregion
    }
}
