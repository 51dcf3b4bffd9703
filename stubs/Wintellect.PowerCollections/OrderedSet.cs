// Stand-in for Wintellect.PowerCollections.OrderedSet<T>: a set kept sorted by the items' own
// comparison (IComparable<T>), over System.Collections.Generic.SortedSet<T>.
using System.Collections;
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    public class OrderedSet<T> : IEnumerable<T>
    {
        private readonly SortedSet<T> items = new SortedSet<T>();

        public int Count { get { return items.Count; } }

        /// <summary>Adds the item; returns false when an equal item was already there (it is replaced).</summary>
        public bool Add(T item)
        {
            bool found = items.Remove(item);
            items.Add(item);
            return !found;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
