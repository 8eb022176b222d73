// Stand-in for the Monosyne engine's dynamic list model (Monosyne.Utils.DynamicListModel): a one-column list of items
// that can be replaced (Update), after which the table shows the new items.
using System;
using System.Collections.Generic;
using Monosyne.MVC;

namespace Monosyne.Utils
{
    public class DynamicListModel<T> : IDataModel
    {
        private List<T> _items;

        public DynamicListModel(List<T> items)
        {
            _items = items ?? new List<T>();
        }

        public event Action Invalidated;

        public IReadOnlyList<T> Items => _items;

        public int RowsCount => _items.Count;

        public int ColumnsCount => 1;

        public object Data(int row, int column) => column == 0 && row >= 0 && row < _items.Count ? (object)_items[row] : null;

        public void Update(List<T> items)
        {
            _items = items ?? new List<T>();
            Invalidate();
        }

        public void Invalidate() => Invalidated?.Invoke();
    }
}
