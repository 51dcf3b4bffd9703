/*
 * Handles "tamperproofeditwatchpoint" links by opening WatchPointForm for the point named by the
 * link's id, or for a new point on the current site when the link has none. After OK it adds the
 * point to its owner's list if needed, saves it and reloads the form state.
 */
using System;
using System.Windows.Forms;
using Valletor.SharpSeoMaster.SeoSpirit.Tamperproof;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 编辑防篡改监测目标（链接带监测目标的编号）；不带编号时为当前站点添加监测目标。
    /// </summary>
    public class TamperproofEditWatchPointSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url, UIContext context)
        {
            WatchPoint point = WatchPointOf(url);
            // The new-point path applies only when no point was found, the argument is empty once
            // slashes are trimmed, and a current site exists; otherwise a missing point ends with
            // the message below.
            if (point == null && context.Argument.Trim('/').Length == 0 && context.Current != null)
            {
                // A link without an id adds a watch point of the current site.
                point = new WatchPoint { Url = context.Current.Url, Tamperproof = TamperproofManager.Instance.GetTamperproof(context.Current.ID) };
            }
            if (point == null)
            {
                MessageBox.Show("请选中其中一个防篡改监测目标。", "编辑防篡改监测目标");
                return;
            }
            // Cancelling drops a new point, since it has not yet been added to any list.
            if (new WatchPointForm(point, context.Current).ShowDialog() == DialogResult.OK)
            {
                // An edited existing point is already in the list, and this check keeps it from
                // being added twice.
                if (!point.Tamperproof.WatchPointList.Contains(point))
                {
                    point.Tamperproof.WatchPointList.Add(point);
                }
                // Saves the owning Tamperproof for both new and existing points, then reloads so
                // the view shows the change.
                point.Tamperproof.Save();
                context.FormState.Reload();
            }
        }

        /// <summary>
        /// The watch point whose id the link carries (e.g. tamperproofeditwatchpoint:{id}).
        /// </summary>
        private static WatchPoint WatchPointOf(Uri url)
        {
            Guid id;
            // A remainder after the scheme that is not a Guid yields null.
            string s = url.OriginalString.Substring(url.Scheme.Length + 1).Trim('/');
            return Guid.TryParse(s, out id) ? Tamperproof.Tamperproof.FindPoint(id) : null;
        }

        public override string Schema
        {
            get { return "tamperproofeditwatchpoint"; }
        }
    }
}
