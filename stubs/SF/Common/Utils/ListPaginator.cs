// Stand-in for the framework's list paging (SF.Common.Utils.ListPaginator<T>): pages through a list's items from
// the given index, raising CurrentChanged on each move.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SF.Common.Utils
{
    public class ListPaginator<T> : IPaginator<T>
    {
        private readonly IReadOnlyList<T> _items;
        private int _index;

        public ListPaginator(IEnumerable<T> items, int initialIndex = 0)
        {
            _items = items.ToList();
            _index = _items.Count == 0 ? 0 : Math.Max(0, Math.Min(initialIndex, _items.Count - 1));
        }

        public T Current => _items.Count == 0 ? default(T) : _items[_index];

        public int CurrentIndex => _index;

        public bool CanMoveForward => _index < _items.Count - 1;

        public bool CanMoveBackwards => _index > 0;

        public event Action CurrentChanged;

        public void MoveForward()
        {
            if (!CanMoveForward)
                return;
            _index++;
            CurrentChanged?.Invoke();
        }

        public void MoveBackwards()
        {
            if (!CanMoveBackwards)
                return;
            _index--;
            CurrentChanged?.Invoke();
        }
    }
}
