// Stand-in for EnhancedScroller's SmallList: a plain growable list.
using System.Collections.Generic;

namespace EnhancedUI
{
    public class SmallList<T>
    {
        readonly List<T> items = new List<T>();

        public int Count { get { return items.Count; } }

        /// <summary>
        /// Read-only here; EnhancedScroller's SmallList indexer also sets.
        /// </summary>
        public T this[int i] { get { return items[i]; } }

        public void Add(T item)
        {
            items.Add(item);
        }

        public void Clear()
        {
            items.Clear();
        }
    }
}
