using System.Collections.Generic;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// Collects the changes the engine finds and tells listeners of each one.
    /// </summary>
    public class MeasureChangeNotifierInstance
    {
        public static readonly MeasureChangeNotifierInstance Instance = new MeasureChangeNotifierInstance();

        private readonly List<MeasureChange> changes = new List<MeasureChange>();
        private int read;

        public event MeasureChangeEventHandler OnMeasureChange;

        public void Notify(MeasureChange change)
        {
            lock (changes)
            {
                changes.Add(change);
            }
            MeasureChangeEventHandler handler = OnMeasureChange;
            if (handler != null)
            {
                handler(change);
            }
        }

        /// <summary>
        /// True when a change came in since Latest was last called.
        /// </summary>
        public bool IsChange()
        {
            lock (changes)
            {
                return read < changes.Count;
            }
        }

        public MeasureChange Latest()
        {
            lock (changes)
            {
                read = changes.Count;
                return changes.Count == 0 ? null : changes[changes.Count - 1];
            }
        }
    }
}
