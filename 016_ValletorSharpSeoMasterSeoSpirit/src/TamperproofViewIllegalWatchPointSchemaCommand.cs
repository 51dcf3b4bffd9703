/*
 * Handles "tamperproofviewillegalwatchpoint" links. For the watch point named in the link it shows
 * what changed, but only when the point's status is Suspend. Otherwise it tells the user that
 * nothing abnormal has been detected yet.
 */
using System;
using System.Windows.Forms;
using Valletor.SharpSeoMaster.SeoSpirit.Tamperproof;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 查看非法防篡改目标命令（链接带监测目标的编号）
    /// </summary>
    public class TamperproofViewIllegalWatchPointSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url, UIContext context)
        {
            WatchPoint point = WatchPointOf(url);
            if (point == null)
            {
                MessageBox.Show("请选中其中一个防篡改监测目标。", "查看非法防篡改目标");
                return;
            }
            // Only a suspended point is inspected; any other status gets the retry message below.
            if (point.Status == WatchStatus.Suspend)
            {
                // Fetches the content again and stores it before ShowDiff runs.
                point.CurrentContent = point.GetContent();
                point.ShowDiff();
                // Lists the entries of the four *_new lists (scripts, iframes, objects and head
                // items), each list joined by spaces on its own line.
                MessageBox.Show("脚本：" + string.Join(" ", point.ScriptInfo_new.ToArray()) + "\r\n框架：" + string.Join(" ", point.IFrameInfo_new.ToArray())
                    + "\r\n插件：" + string.Join(" ", point.ObjectInfo_new.ToArray()) + "\r\n头部：" + string.Join(" ", point.HeadInfo_new.ToArray()), "查看非法防篡改目标");
            }
            else
            {
                MessageBox.Show("该监测目标尚未被监测到丝毫异常情况，请稍后重试！");
            }
        }

        /// <summary>
        /// The watch point whose id the link carries (e.g. tamperproofeditwatchpoint:{id}).
        /// </summary>
        private static WatchPoint WatchPointOf(Uri url)
        {
            Guid id;
            // Same id parsing as the other watch point commands: a remainder that is not a Guid
            // yields null.
            string s = url.OriginalString.Substring(url.Scheme.Length + 1).Trim('/');
            return Guid.TryParse(s, out id) ? Tamperproof.Tamperproof.FindPoint(id) : null;
        }

        public override string Schema
        {
            get { return "tamperproofviewillegalwatchpoint"; }
        }
    }
}
