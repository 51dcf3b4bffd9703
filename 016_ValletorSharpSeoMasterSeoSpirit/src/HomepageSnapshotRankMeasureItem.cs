/*
 * Finds where a site's homepage appears in search results for "site:host" and reports that
 * position as text, with 0 meaning it was not found.
 */
#region
using System;
using System.Collections.Generic;
using System.Data;
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Core;
using Valletor.SharpSeoMaster.Core;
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
        /// Position of the homepage among the site's own pages (site:host) on Baidu; 0 when it is
        /// not in the first 100.
        /// </summary>
        protected override MeasureValue GetMeasureImpl()
        {
            AbstractQueryEngine se = MeasureKinds.GetEngine(null);
            string host = Param.Site.Host;
            // Asks the engine from MeasureKinds.GetEngine(null) for up to 100 results, keeps those
            // for the host, and keys them by position; the sorted list yields ascending keys, so
            // the first match is the best position.
            SortedList<int, DataRow> rows = se.GetFilterResult(se.GetSearchResult("site:" + host, 100), host);
            int rank = 0;
            foreach (KeyValuePair<int, DataRow> row in rows)
            {
                string url = row.Value["url"].ToString();
                if (new Uri(url.StartsWith("http") ? url : "http://" + url).AbsolutePath == "/")
                {
                    rank = row.Key;
                    break;
                }
            }
            MeasureValue mv = new MeasureValue();
            mv.Value = rank.ToString();
            return mv;
        }

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            // Any value not above zero, including the 0 default, shows the "not in the first 100"
            // text.
            return mv.DValue > 0 ? "第" + mv.Value + "位" : "不在前100位";
        }
        #endregion

        #region 属性

        public override string Description
        {
            get { return "主页快照排名"; }
        } 
        #endregion
    }
}
