#region
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Downloader;
using Valletor.SharpShooter.Core;
using Valletor.SEOMaster.Common;
using Valletor.SoukeyWebSite.Global;
using Valletor.SEOMaster.Dal;
using Valletor.SEOMaster.Model;
#endregion

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 主页快照排名.
    /// </summary>
    public class HomepageSnapshotRankMeasureItem : MeasureItem
    {
        #region 方法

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
        /// Fixed display name, "homepage snapshot rank".
        /// </summary>
        public override string Description
        {
            get { return "主页快照排名"; }
        } 
        #endregion
    }
}
