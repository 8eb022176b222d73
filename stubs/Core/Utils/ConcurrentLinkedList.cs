// Stand-in for the framework's Core.Utils.ConcurrentLinkedList: a thread-safe list that is enumerated over a snapshot.
using System.Collections;
using System.Collections.Generic;

namespace Core.Utils
{
    public partial class ConcurrentLinkedList<T> : IEnumerable<T>
    {
        private readonly LinkedList<T> _items = new LinkedList<T>();

        public void Add(T value)
        {
            lock (_items)
                _items.AddLast(value);
        }

        public void Clear()
        {
            lock (_items)
                _items.Clear();
        }

        public IEnumerator<T> GetEnumerator()
        {
            T[] snapshot;
            lock (_items)
            {
                snapshot = new T[_items.Count];
                _items.CopyTo(snapshot, 0);
            }
            return ((IEnumerable<T>)snapshot).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
