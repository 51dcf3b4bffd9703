/*
 * Checks a site's watched pages for tampering and reports how many are suspended. GetMeasureImpl
 * takes the site's Tamperproof from TamperproofManager by site ID and re-checks every watching
 * point against freshly fetched content. It counts the points now in Suspend, saves the
 * Tamperproof and returns the count. The item asks for persistence and instant reading, with rank
 * type D.
 */
using System.Web;
using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.SeoSpirit.Tamperproof;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 网页防篡改监控
    /// </summary>
    public partial class TamperproofMeasureItem : MeasureItem
    {
        /// <summary>
        /// 需要持久化
        /// </summary>
        public override bool NeedPersistence
        {
            get { return true; }
        }

        /// <summary>
        /// 即时获取，不抽样
        /// </summary>
        public override bool IsInstant
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 不是统计型指标，不需要记录排名
        /// </summary>
        public override MeasureRankType MeasureRankType
        {
            get { return MeasureRankType.D; }
        }

        #region implement abstract method GetMeasureImpl()
        private TamperproofMeasureParam TParam
        {
            get
            {
                return Param as TamperproofMeasureParam;
            }
        }

        /// <summary>
        /// 获取指标数据: fetches every watched page of the site and counts those no longer
        /// matching their snapshot.
        /// </summary>
        protected override MeasureValue GetMeasureImpl()
        {
            Tamperproof.Tamperproof tp = TamperproofManager.Instance.GetTamperproof(Param.Site.GetID());
            int tampered = 0;
            foreach (WatchPoint wp in tp.WatchPointList)
            {
                // A tampered point stays suspended (and counted) until the user watches it again.
                if (wp.Status == WatchStatus.Watching)
                {
                    // Status is tested again after CheckMatch, so a point that turns Suspend in
                    // this pass is counted in the same reading. Points in any other status are
                    // neither fetched nor counted.
                    wp.CheckMatch(wp.GetContent());
                }
                if (wp.Status == WatchStatus.Suspend)
                {
                    tampered++;
                }
            }
            // Runs after the loop so that status changes made by CheckMatch are stored.
            tp.Save();
            MeasureValue mv = new MeasureValue();
            mv.Value = tampered.ToString();
            return mv;
        }

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            // A count of 0 shows "正常"; e.g. a count of 3 shows "3个页面被篡改" in red.
            return mv.DValue == 0 ? "正常" : "<font color=red>" + mv.Value + "个页面被篡改</font>";
        }
        #endregion

        #region implement interface of MeasureParam
        public override string Description
        {
            get { return "防篡改监控"; }
        }
        #endregion
    }
}
