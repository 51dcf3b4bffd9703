/*
 * Reads a site's web-stat account figures for one period and returns them as a WebStatMeasureValue
 * whose main value is the IP count. GetMeasureImpl first loads the account's DataSet into
 * statData. GetValue then fills thirteen fields through GetWebStatValueField, which reads that
 * DataSet. For each field it finds the row whose "period" matches the param's field name and takes
 * the named column. SaveToDB and GetValueFromDB are overridden so that nothing is written or read
 * back.
 */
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
    public partial class WebStatDataGetterMeasureItem : MeasureItem
    {
        /// <summary>
        /// The account's figures, read in GetMeasureImpl: table "stat", one row per period.
        /// </summary>
        private System.Data.DataSet statData;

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
        /// Reports success without storing the value.
        /// </summary>
        protected override bool SaveToDB(MeasureValue value)
        {
            return true;
        }

        /// <summary>
        /// Returning null means there is never a stored value.
        /// </summary>
        protected override MeasureValue GetValueFromDB()
        {
            return null;
        }

        /// <summary>
        /// Each key is the param's field name plus "_" and a column name, e.g. field name "today"
        /// gives "today_IPs". The split in GetWebStatValueField depends on this.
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

        /// <summary>
        /// The site's web-stat account's figures of the param's period; the value is the IPs.
        /// </summary>
        protected override MeasureValue GetMeasureImpl()
        {
            SiteStatInfo ssi = SiteStatInfo.GetSiteStatInfo(Param.Site.Host);
            if (ssi == null)
            {
                // A host with no web-stat account gives no value; the exception carries the host
                // in its message.
                throw new System.ApplicationException(Param.Site.Host + "没有设置网站统计账户");
            }
            // statData is replaced on each reading. GetValue must run after this line because it
            // reads statData.
            statData = ssi.GetWebStat().GetStatData(ssi);
            WebStatMeasureValue v = new WebStatMeasureValue();
            GetValue(v, ((WebStatMeasureParam)Param).FieldName);
            v.Value = v.IPs;
            return v;
        }

        /// <summary>
        /// The field name passed in already carries its prefix and suffix: the prefix names the
        /// row's period, the rest its column. A missing row or column gives "0".
        /// </summary>
        private string GetWebStatValueField(WebStatMeasureValue v, string field)
        {
            // The key is split at its first '_': "today_SearchEngineOutLink_BaiDu" gives period
            // "today" and column "SearchEngineOutLink_BaiDu". Keys built by GetValue always
            // contain '_', so i is never -1 for them.
            int i = field.IndexOf('_');
            System.Data.DataTable table = statData == null ? null : statData.Tables["stat"];
            if (table == null || !table.Columns.Contains(field.Substring(i + 1)))
            {
                return "0";
            }
            // The first row whose trimmed period equals the prefix wins. The comparison is
            // case-sensitive.
            foreach (System.Data.DataRow row in table.Rows)
            {
                if (row["period"].ToString().Trim() == field.Substring(0, i))
                {
                    return row[field.Substring(i + 1)].ToString().Trim();
                }
            }
            return "0";
        }
    }

}
