// Stand-in for Wintellect.PowerCollections.OrderedSet<T>: a set kept sorted by the items' own
// comparison (IComparable<T>), over System.Collections.Generic.SortedSet<T>.
using System.Collections;
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    public class OrderedSet<T> : ICollection<T>
    {
        private readonly SortedSet<T> items = new SortedSet<T>();

        public int Count { get { return items.Count; } }

        public bool IsReadOnly { get { return false; } }

        /// <summary>Adds the item; returns false when an equal item was already there (it is replaced).</summary>
        public bool Add(T item)
        {
            bool found = items.Remove(item);
            items.Add(item);
            return !found;
        }

        void ICollection<T>.Add(T item)
        {
            Add(item);
        }

        public void Clear()
        {
            items.Clear();
        }

        public bool Contains(T item)
        {
            return items.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            items.CopyTo(array, arrayIndex);
        }

        public bool Remove(T item)
        {
            return items.Remove(item);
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
