// Stand-in for Wintellect's Power Collections, which can't be had here: only the members of Set<T>
// that ObservableChangesControlCollection uses, with the work handed to HashSet<T>.
using System.Collections;
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    public class Set<T> : IEnumerable<T>
    {
        private readonly HashSet<T> items = new HashSet<T>();

        public bool Add(T item)
        {
            return items.Add(item);
        }

        public bool Remove(T item)
        {
            return items.Remove(item);
        }

        public bool Contains(T item)
        {
            return items.Contains(item);
        }

        public void Clear()
        {
            items.Clear();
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
