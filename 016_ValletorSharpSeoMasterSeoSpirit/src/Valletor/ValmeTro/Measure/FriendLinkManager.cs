using System.Collections.Generic;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// Marks the sites whose friend-link monitor reported a change that was not imported yet.
    /// </summary>
    public class FriendLinkManager
    {
        private readonly List<string> changedHosts = new List<string>();

        public FriendLinkManager(StatForm owner)
        {
            MeasureChangeNotifierInstance.Instance.OnMeasureChange += delegate(MeasureChange change)
            {
                if (change.Name == "友链监控" || change.Name == "友链跟踪")
                {
                    lock (changedHosts)
                    {
                        if (!changedHosts.Contains(change.Site.Host))
                        {
                            changedHosts.Add(change.Site.Host);
                        }
                    }
                }
            };
        }

        public bool IsChange(string host)
        {
            lock (changedHosts)
            {
                return changedHosts.Contains(host);
            }
        }

        public void Sync(string host)
        {
            lock (changedHosts)
            {
                changedHosts.Remove(host);
            }
        }
    }
}
