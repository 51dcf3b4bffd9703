using System;
using System.Collections.Generic;
using System.Threading;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// Holds the measure items of all sites and refreshes them: each refresh runs in a session,
    /// raises the state changes, and records and announces every changed value.
    /// </summary>
    public class MeasureManager
    {
        public static IMeasurePersistence Persistence = new SqlitePersistence();

        private readonly object sessionLock = new object();

        public MeasureManager(MeasureEngine engine)
        {
            RuningEngine = engine;
            MeasureItemList = new List<MeasureItem>();
            ItemStateList = new Dictionary<MeasureItem, MeasureState>();
        }

        public MeasureEngine RuningEngine { get; private set; }

        public List<MeasureItem> MeasureItemList { get; private set; }

        /// <summary>
        /// States the items reached since the list was last cleared.
        /// </summary>
        public Dictionary<MeasureItem, MeasureState> ItemStateList { get; private set; }

        public string SessionID { get; private set; }

        /// <summary>
        /// Makes the item through the type's creator, with its last stored value, and holds it.
        /// </summary>
        public MeasureItem AddMeasure(SiteInfo si, string type, string param, string tagname)
        {
            MeasureItem mi = MeasureFactory.CreateItem(si, type, param, tagname);
            if (mi != null)
            {
                mi.LoadFromDB();
                lock (MeasureItemList)
                {
                    MeasureItemList.Add(mi);
                }
            }
            return mi;
        }

        public void RemoveSite(string host)
        {
            lock (MeasureItemList)
            {
                MeasureItemList.RemoveAll(mi => mi.Host == host);
            }
        }

        /// <summary>
        /// Refreshes, in the background, the items of that key (see MeasureItem.Key).
        /// </summary>
        public Thread RefreshMeasure(string key)
        {
            return Start(FindAll(mi => mi.Key == key));
        }

        /// <summary>
        /// Refreshes, in the background, every item of the site.
        /// </summary>
        public Thread RefreshMeasureDaily(string host)
        {
            return Start(FindAll(mi => mi.Host == host));
        }

        public Thread RefreshAll()
        {
            return Start(FindAll(mi => true));
        }

        private List<MeasureItem> FindAll(Predicate<MeasureItem> match)
        {
            lock (MeasureItemList)
            {
                return MeasureItemList.FindAll(match);
            }
        }

        private Thread Start(List<MeasureItem> items)
        {
            Thread t = new Thread(() => Refresh(items));
            t.IsBackground = true;
            t.Start();
            return t;
        }

        /// <summary>
        /// One refresh session over the items; old records of their sites are cleared first.
        /// Sessions run one after another.
        /// </summary>
        public void Refresh(List<MeasureItem> items)
        {
            lock (sessionLock)
            {
                SessionID = Guid.NewGuid().ToString();
                List<SiteInfo> sites = new List<SiteInfo>();
                foreach (MeasureItem mi in items)
                {
                    if (!sites.Contains(mi.Param.Site))
                    {
                        sites.Add(mi.Param.Site);
                        Persistence.ClearHistroyRecord(mi.Param.Site);
                    }
                    Refresh(mi);
                }
            }
        }

        /// <summary>
        /// Measures the item; a new value that differs from the last one is a change.
        /// </summary>
        public void Refresh(MeasureItem mi)
        {
            MeasureValue old = mi.MeasureValue;
            SetState(mi, MeasureState.正在刷新数据);
            MeasureValue mv = mi.GetMeasure();
            bool ok = mv != null && mv.Status != MeasureStatus.失败;
            SetState(mi, ok ? MeasureState.数据可用 : (old != null ? MeasureState.数据可用 : MeasureState.无数据));
            if (ok && old != null && old.Value != mv.Value)
            {
                MeasureChange change = new MeasureChange();
                change.MeasureItem = mi;
                change.OldValue = old;
                change.NewValue = mv;
                change.SessionID = SessionID;
                change.State = mi.State;
                Persistence.NewChangeRecord(change);
                MeasureChangeNotifierInstance.Instance.Notify(change);
            }
        }

        private void SetState(MeasureItem mi, MeasureState state)
        {
            MeasureState old = mi.State;
            mi.State = state;
            lock (ItemStateList)
            {
                ItemStateList[mi] = state;
            }
            MeasureFactory.OnMeasureStateChanged(mi, old, state);
        }

        /// <summary>
        /// Daily values of the item of that key between the two dates; empty when there is none.
        /// </summary>
        public List<MeasureValue> FindDaily(string key, DateTime from, DateTime to)
        {
            List<MeasureItem> items = FindAll(mi => mi.Key == key);
            if (items.Count == 0)
            {
                return new List<MeasureValue>();
            }
            return Persistence.GetDailyMeasureValues(items[0].Param, from, to);
        }
    }
}
