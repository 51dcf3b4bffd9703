using System.Collections.Generic;
using System.Threading;
using Valletor.SharpShooter.Base;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// The batch queries of the main window's batch menu, run as items of the engine.
    /// </summary>
    public static class BatchQueryRefresh
    {
        public static Thread RefreshBatchQueryG(this MeasureManager mm, List<string> lines)
        {
            return RunBatch(mm, Constant.MC_批量查询综合指标, Hosts(lines));
        }

        public static Thread RefreshBatchQueryF(this MeasureManager mm, List<string> lines)
        {
            return RunBatch(mm, Constant.MC_批量查询友链, Hosts(lines), "友链跟踪");
        }

        public static Thread RefreshBatchQueryT(this MeasureManager mm, List<string> lines)
        {
            return RunBatch(mm, Constant.MC_批量查询防篡改, Hosts(lines), Constant.MC_防篡改监控);
        }

        public static Thread RefreshBatchQueryAK(this MeasureManager mm, List<string> lines)
        {
            return RunBatch(mm, Constant.MC_批量查询自动提取关键词, Hosts(lines), Constant.MC_网站关键词);
        }

        /// <summary>
        /// Picks the listed sites whose host starts with the left keyword and ends with the right one.
        /// </summary>
        public static Thread RefreshBatchRemove(this MeasureManager mm, List<string> lines, string leftKeyword, string rightKeyword)
        {
            List<string> hosts = new List<string>();
            foreach (string host in Hosts(lines))
            {
                if ((string.IsNullOrEmpty(leftKeyword) || host.StartsWith(leftKeyword))
                    && (string.IsNullOrEmpty(rightKeyword) || host.EndsWith(rightKeyword)))
                {
                    hosts.Add(host);
                }
            }
            return RunBatch(mm, "批量删除站点", hosts);
        }

        public static Thread RefreshUserDefinedGroup(this MeasureManager mm, string group)
        {
            return mm.RefreshAll();
        }

        private static List<string> Hosts(List<string> lines)
        {
            List<string> hosts = new List<string>();
            foreach (string line in lines)
            {
                string[] h = SharpUri.GetHosts(line.Trim().Split(' ')[0]);
                if (h.Length > 0 && !hosts.Contains(h[0]))
                {
                    hosts.Add(h[0]);
                }
            }
            return hosts;
        }

        /// <summary>
        /// Refreshes the listed sites' items of that kind (none for null), then the batch item, whose
        /// success the main window acts on.
        /// </summary>
        private static Thread RunBatch(MeasureManager mm, string name, List<string> hosts, string kind = null)
        {
            BatchQueryResult result = new BatchQueryResult();
            foreach (string host in hosts)
            {
                result.TemplateResults[host] = host;
            }
            SiteInfo si = new SiteInfo();
            si.Host = hosts.Count > 0 ? hosts[0] : "";
            MeasureParam mp = new MeasureParam();
            mp.Site = si;
            mp.MeasureType = name;
            BatchQueryMeasureItem item = new BatchQueryMeasureItem();
            item.Param = mp;
            item.BatchQueryResult = result;
            List<MeasureItem> items;
            lock (mm.MeasureItemList)
            {
                items = mm.MeasureItemList.FindAll(mi => mi.Name == kind && hosts.Contains(mi.Host));
            }
            Thread t = new Thread(() =>
            {
                mm.Refresh(items);
                mm.Refresh(item);
            });
            t.IsBackground = true;
            t.Start();
            return t;
        }
    }
}
