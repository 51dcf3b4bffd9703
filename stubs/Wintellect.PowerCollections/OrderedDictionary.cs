// Stand-in for Wintellect.PowerCollections.OrderedDictionary<TKey,TValue>: a dictionary kept sorted by
// key, over System.Collections.Generic.SortedDictionary<TKey,TValue>.
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    public class OrderedDictionary<TKey, TValue> : SortedDictionary<TKey, TValue>
    {
    }
}
