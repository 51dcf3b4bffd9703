using System.Web;
using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.Core;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 获取网站统计
    /// </summary>
    public class WebStatDataGetterMeasureItem : MeasureItem
    {
        public override MeasureRankType MeasureRankType
        {
            get { return MeasureRankType.D; }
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
        /// Reports success without writing anything, so the base class sees every save as having
        /// completed.
        /// </summary>
        protected override bool SaveToDB(MeasureValue value)
        {
            return true;
        }

        /// <summary>
        /// Returning null means no stored value is offered in place of a fresh measurement.
        /// </summary>
        protected override MeasureValue GetValueFromDB()
        {
            return null;
        }

        /// <summary>
        /// Every field name is the given prefix plus a fixed suffix, e.g. prefix "Today" reads
        /// "Today_IPs", "Today_UV" and so on. All thirteen properties are assigned in turn, each
        /// from its own lookup, so a missing field affects only that property.
        /// </summary>
        private void GetValue(WebStatMeasureValue value, string fieldname)
        {
            value.IPs = GetWebStatValueField(value, fieldname + "_IPs");
            value.PageView = GetWebStatValueField(value, fieldname + "_PageView");
            value.SearchEngineLink = GetWebStatValueField(value, fieldname + "_SearchEngineLink");
            value.SearchEngineOutLink = GetWebStatValueField(value, fieldname + "_SearchEngineOutLink");
            value.SearchEngineOutLink_BaiDu = GetWebStatValueField(value, fieldname + "_SearchEngineOutLink_BaiDu");
            value.SearchEngineOutLink_Google = GetWebStatValueField(value, fieldname + "_SearchEngineOutLink_Google");
            value.SearchEngineOutLink_Other = GetWebStatValueField(value, fieldname + "_SearchEngineOutLink_Other");
            value.SearchEngineOutLink_SoSo = GetWebStatValueField(value, fieldname + "_SearchEngineOutLink_SoSo");
            value.SearchEngineOutLink_Yahoo = GetWebStatValueField(value, fieldname + "_SearchEngineOutLink_Yahoo");
            value.SiteLink = GetWebStatValueField(value, fieldname + "_SiteLink");
            value.UV = GetWebStatValueField(value, fieldname + "_UV");
            value.VisitCount = GetWebStatValueField(value, fieldname + "_VisitCount");
            value.VisitorCount = GetWebStatValueField(value, fieldname + "_VisitorCount");
        }

        protected override MeasureValue GetMeasureImpl()
        {
            return null;
        }

        /// <summary>
        /// The field name passed in already carries its prefix and suffix; this method takes it as
        /// given.
        /// </summary>
        private string GetWebStatValueField(WebStatMeasureValue v, string field)
        {
            return "";
        }

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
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
