using System;
using System.Collections.Generic;
using System.Linq;
using Valletor.SharpSeoMaster.Common;
using Valletor.SharpSeoMaster.SeoSpirit;
using Valletor.SharpSeoMaster.SeoSpirit.Tamperproof;

namespace Valletor.ValmeTro.Measure.Function
{
    /// <summary>
    /// The weekly tamper check: runs every site's tamper-proof measure and keeps the changes that
    /// raise a site's count of tampered points in the message box for the warning window.
    /// </summary>
    public static class Tamperproof
    {
        /// <summary>
        /// The messages found and not shown yet, kept in the tamper-proof message box.
        /// </summary>
        private static List<TamperproofMessage> messages
        {
            get { return TamperproofMessageBox.Instance.Messages; }
        }

        /// <summary>
        /// Returns the text of the changes found, or null when no site changed.
        /// </summary>
        public static string DoTamperproof()
        {
            StatForm statForm = Program.MainForm.StatForm;
            List<MeasureChange> changes = new List<MeasureChange>();
            MeasureChangeEventHandler collect = delegate(MeasureChange change)
            {
                // The value is the count of tampered points: only a rise is a new tampering, a drop a recovery.
                int oldCount, newCount;
                int.TryParse(change.OldValue.Value, out oldCount);
                int.TryParse(change.NewValue.Value, out newCount);
                if (change.Name == Constant.MC_防篡改监控 && newCount > oldCount)
                {
                    lock (changes)
                    {
                        changes.Add(change);
                    }
                }
            };
            MeasureChangeNotifierInstance.Instance.OnMeasureChange += collect;
            try
            {
                foreach (MeasureItem mi in statForm.MeasureManager.MeasureItemList.FindAll(m => m.Name == Constant.MC_防篡改监控))
                {
                    statForm.MeasureManager.Refresh(mi);
                }
            }
            finally
            {
                MeasureChangeNotifierInstance.Instance.OnMeasureChange -= collect;
            }
            DatabaseMaintenance db = new DatabaseMaintenance();
            List<string> lines = new List<string>();
            lock (messages)
            {
                foreach (MeasureChange change in changes)
                {
                    TamperproofMessage msg = new TamperproofMessage();
                    msg.SiteID = change.Site.ID;
                    msg.SiteUrl = change.Site.Url;
                    msg.SiteName = change.Site.Host;
                    // The page that changed: the site's watch point tampered last.
                    WatchPoint point = TamperproofManager.Instance.GetTamperproof(change.Site.ID).WatchPointList.FindAll(p => p.Status == WatchStatus.Suspend).OrderBy(p => p.LastTamperDate).LastOrDefault();
                    msg.Url = point == null ? null : point.Url;
                    msg.MeasureType = (int)TamperproofMessage.EMeasureType.IndexContent;
                    msg.MeasureResult = change.OldValue.Value;
                    msg.MeasureInfo = change.NewValue.Value;
                    msg.CheckDate = DateTime.Now;
                    if (db.GetDecision(msg.SiteName, msg.MeasureType, msg.MeasureInfo) != null)
                    {
                        continue;
                    }
                    messages.Add(msg);
                    lines.Add(change.ToString());
                }
                TamperproofMessageBox.Instance.Save();
            }
            return lines.Count == 0 ? null : string.Join("\r\n", lines.ToArray());
        }

        /// <summary>
        /// The warning window with the messages found, or null when there are none.
        /// </summary>
        public static WarnMessageForm TryCreateWarnForm()
        {
            lock (messages)
            {
                if (messages.Count == 0)
                {
                    return null;
                }
                WarnMessageForm form = new WarnMessageForm();
                foreach (TamperproofMessage msg in messages)
                {
                    form.AddMessage(msg);
                }
                messages.Clear();
                TamperproofMessageBox.Instance.Save();
                return form;
            }
        }
    }
}
