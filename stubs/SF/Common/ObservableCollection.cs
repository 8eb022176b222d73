// Stand-in for the framework's SF.Common.ObservableCollection<T>: a list that tells its SubscribeAdd subscribers of
// each item added.
using System;
using System.Collections;
using System.Collections.Generic;

namespace SF.Common
{
    public class ObservableCollection<T> : IReadOnlyObservableCollection<T>
    {
        private readonly List<T> _items = new List<T>();
        private readonly List<Action<T>> _onAdded = new List<Action<T>>();

        public int Count => _items.Count;

        public void Add(T item)
        {
            _items.Add(item);
            foreach (var handler in _onAdded.ToArray())
                handler(item);
        }

        public bool Remove(T item) => _items.Remove(item);

        public T this[int index] => _items[index];

        public void RemoveAt(int index) => _items.RemoveAt(index);

        public IDisposable SubscribeAdd(Action<T> onAdded)
        {
            _onAdded.Add(onAdded);
            return new Subscription(() => _onAdded.Remove(onAdded));
        }

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private class Subscription : IDisposable
        {
            private Action _dispose;

            public Subscription(Action dispose)
            {
                _dispose = dispose;
            }

            public void Dispose()
            {
                _dispose?.Invoke();
                _dispose = null;
            }
        }
    }
}
