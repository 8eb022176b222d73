// Stand-in for the Monosyne engine's list model (Monosyne.MVC.SimpleListModel<T>): a table's items in one column, a row
// each; Invalidate tells the table to show them again (after they changed).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Monosyne.MVC
{
    public class SimpleListModel<T> : IDataModel, IEnumerable<T>
    {
        private readonly List<T> _items;

        public SimpleListModel(List<T> items)
        {
            _items = items ?? new List<T>();
        }

        public event Action Invalidated;

        public int RowsCount => _items.Count;

        public int ColumnsCount => 1;

        public object Data(int row, int column) => column == 0 && row >= 0 && row < _items.Count ? (object)_items[row] : null;

        public void Invalidate() => Invalidated?.Invoke();

        /// <summary>The item of the row changed (the table shows its items again).</summary>
        public void Invalidate(int row) => Invalidated?.Invoke();

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
