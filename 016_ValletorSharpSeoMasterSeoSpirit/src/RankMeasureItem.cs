/*
 * Measures a site's search rank for one keyword and renders it as an HTML report. GetMeasureImpl
 * always asks the manager for the adapter registered as 百度 and fetches content for the param's
 * Url. It turns the sentinel strings "Error" and "OutOfDate", or any exception, into a failed
 * MeasureValue. Otherwise it writes preview markup into the param's Style and returns a
 * RankMeasureValue, which GetMeasureValueHtml expects.
 */
using System;
using System.Windows.Forms;


using Valletor.ValmeTro;
using Valletor.ValmeTro.Measure;
using Revolver;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class RankMeasureItem : MeasureItem
    {
        public override MeasureRankType MeasureRankType { get { return MeasureRankType.排名; } }

        /// <summary>
        /// Reassigned on every check inside the lock, so it holds the adapter of the latest run.
        /// </summary>
        ISearchEngineAdapter adapter;
        
        #region 检查实现

        /// <summary>
        /// A per-instance lock makes concurrent checks on one item run one at a time. That also
        /// guards the shared adapter field and the write to the param's Style.
        /// </summary>
        object lockobj = new object();
        protected override MeasureValue GetMeasureImpl()
        {
            try
            {
                lock (lockobj)
                {
                    adapter = SearchEngineAdapterManager.Instance.GetAdapter("百度");


                    // The cast throws if the item holds another param type, and the catch below
                    // turns that into a failed value.
                    RankMeasureParam p = (RankMeasureParam)this.MeasureParam;

                    int rank;
                    FriendObject frds;
                    
                    string content = adapter.GetContent(p.Url, out rank, out frds);



                    // The two sentinels get different exception types (ApplicationException and
                    // OutOfDateException) so callers can tell them apart. Any other content counts
                    // as success.
                    if (content == "Error")
                    {
                        MeasureValue mv = new MeasureValue();
                        mv.Status = MeasureStatus.失败;
                        mv.Exception = new ApplicationException();
                        return mv;
                    }
                    else if (content == "OutOfDate")
                    {        
                         MeasureValue mv = new MeasureValue();
                        mv.Status = MeasureStatus.失败;
                        mv.Exception = new OutOfDateException();
                        return mv;
                    }
                    else
                    {
                        // The anchor is also stored on the param, so it outlives this value. Url
                        // and Keyword are URL-encoded before they go into the query string.
                        p.Style = "<a id=\"0\" href=\"#\" onclick=\"PreviewPage('kwc_viewer.aspx?&guid=9e5eaa1d-3655-446b-8a09-ec607f528cc9&ipath=%2finitpage.aspx&projectName=SeoMasterDesktop&DsrJson=%7b%22FieldCollection%22%3a%7b%22SF79EDBF522_D316C0EAB3%22%3a%7b%22DS_VALUE%22%3a%22" + System.Web.HttpUtility.UrlEncode(p.Url) + "%22%7d%2c%22Sfb7f822a580_Sb49781fee7f%22%3a%7b%22DS_VALUE%22%3a%22" + System.Web.HttpUtility.UrlEncode(p.Keyword) + "%22%7d%7d%7d'); return false;\">预览</a>";

                        // RankX is fixed at 1, so the report shows 1 front page and 10 default
                        // pages. If frds is null, this throws and the catch returns a failed
                        // value.
                        return new RankMeasureValue
                        {
                            Rank = rank,
                            RankX = 1,
                            Style = p.Style,
                            RankRes = frds.friend,
                            intro = frds.intro
                        };
                    }
                }       
            }
            catch (System.Exception ex)
            {
                MeasureValue mv = new MeasureValue();
                mv.Status = MeasureStatus.失败;
                mv.Exception = ex;
                return mv;
            }
        }
        #endregion

        #region 报告输出
        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            RankMeasureValue rmv = (RankMeasureValue)mv;
            // The cast needs a RankMeasureValue, so a plain MeasureValue from a failed check would
            // throw here. A Rank of -1 means not found.
            if (rmv.Rank == -1)
                return "<font color=red>未找到排名</font>";

            // The slots are {0} the result-count text, {3} the default pages (10 × RankX, so 10),
            // {1} the front pages and {2} the rank text.
            return string.Format(@"<table border=""0"">
                <tr><td width=""120"">
以此关键词可搜出：
              </td><td>{0}</td></tr>

              <tr><td>
搜索引擎默认靠前页数：
              </td><td>{3}</td></tr>

<tr><td>
靠前首页数：
              </td><td>{1}</td></tr>

<tr><td>
您网站排名：
              </td><td>{2}</td></tr>
</table>",

                RankMeasureValue.GetSearchResultCountText(rmv.RankRes),
                rmv.RankX,
                RankMeasureValue.GetRankText(rmv.Rank),
                10 * rmv.RankX
                );
        }

        public override string Description
        {
            get
            {
                return "排名有时会因为搜索引擎延迟导致不能及时检查出最近的情况。";
            }
        }
        #endregion
    }
}
