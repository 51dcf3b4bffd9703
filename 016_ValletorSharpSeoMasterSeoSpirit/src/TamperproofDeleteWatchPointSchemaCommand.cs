/*
 * Handles "tamperproofdeletewatchpoint" links. It reads a watch point id from the link and asks
 * for confirmation. It then removes the point from its owning Tamperproof list, saves that list
 * and reloads the form state so the view reflects the change.
 */
using System;
using System.Windows.Forms;
using Valletor.SharpSeoMaster.SeoSpirit.Tamperproof;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 删除防篡改监测目标（链接带监测目标的编号）
    /// </summary>
    public class TamperproofDeleteWatchPointSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url, UIContext context)
        {
            WatchPoint point = WatchPointOf(url);
            // Covers both a missing or malformed id and an id that FindPoint does not know.
            if (point == null)
            {
                MessageBox.Show("请选中其中一个防篡改监测目标。", "删除防篡改监测目标");
                return;
            }
            if (MessageBox.Show("确认删除防篡改监测目标吗？", "防篡改监测目标", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Save runs after the removal so the stored list no longer holds the point;
                // answering No leaves everything unchanged.
                point.Tamperproof.WatchPointList.Remove(point);
                point.Tamperproof.Save();
                context.FormState.Reload();
                MessageBox.Show("删除成功！", "防篡改监测目标");
            }
        }

        /// <summary>
        /// The watch point whose id the link carries (e.g. tamperproofeditwatchpoint:{id}).
        /// </summary>
        private static WatchPoint WatchPointOf(Uri url)
        {
            Guid id;
            string s = url.OriginalString.Substring(url.Scheme.Length + 1).Trim('/');
            return Guid.TryParse(s, out id) ? Tamperproof.Tamperproof.FindPoint(id) : null;
        }

        public override string Schema
        {
            get { return "tamperproofdeletewatchpoint"; }
        }
    }
}
