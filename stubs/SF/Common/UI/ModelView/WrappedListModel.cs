// Stand-in for the framework's wrapped list (SF.Common.UI.ModelView.WrappedListModel<T>): a list of items laid out in
// rows of the given number of columns, left to right, then top to bottom; it enumerates its items.
using System.Collections.Generic;
using System.Linq;
using Monosyne.MVC;

namespace SF.Common.UI.ModelView
{
    public class WrappedListModel<T> : AbstractModel, IEnumerable<T>
    {
        private IReadOnlyList<T> _items;

        /// <summary>A list of one column.</summary>
        public WrappedListModel(IEnumerable<T> items) : this(items, 1)
        {
        }

        public WrappedListModel(IEnumerable<T> items, int columnsCount)
        {
            _items = (items ?? Enumerable.Empty<T>()).ToList();
            ColumnsCount = columnsCount < 1 ? 1 : columnsCount;
        }

        public override int ColumnsCount { get; }

        /// <summary>The item changed: its table shows the items again.</summary>
        public void Invalidate(T item) => Invalidate();

        /// <summary>Takes the items given instead, and tells its table.</summary>
        public void Update(IEnumerable<T> items)
        {
            _items = (items ?? Enumerable.Empty<T>()).ToList();
            Invalidate();
        }

        /// <summary>The number of items.</summary>
        public int Count => _items.Count;

        public override int RowsCount => (_items.Count + ColumnsCount - 1) / ColumnsCount;

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public override object Data(int row, int column)
        {
            var index = row * ColumnsCount + column;
            return column < ColumnsCount && index >= 0 && index < _items.Count ? (object)_items[index] : null;
        }
    }
}
