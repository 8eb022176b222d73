// Stand-in for the framework's uniform grid (SF.Common.UI.Controls.GridControl): RefreshGrid makes one cell a data item
// (up to Rows x Columns), each with its data, row and column, places the cells in rows of equal cells the size of the
// first, and sizes the grid to them.
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Scene.V3;

namespace SF.Common.UI.Controls.GridControl
{
    public class UniformGridLayout<TItem, TData> : ContainerNode
        where TItem : AbstractNode, IGridDataItem<TData>
    {
        private readonly Func<TItem> _createItem;
        private readonly List<TItem> _items = new List<TItem>();

        public UniformGridLayout(Game game, Func<TItem> createItem) : base(game)
        {
            _createItem = createItem;
        }

        public int Rows { get; set; }

        public int Columns { get; set; }

        public IEnumerable<TData> Data { get; set; } = Enumerable.Empty<TData>();

        public UniformGridConfiguration Configuration { get; set; } = new UniformGridConfiguration();

        public IReadOnlyList<TItem> Items => _items;

        public void RefreshGrid()
        {
            foreach (var item in _items)
            {
                RemoveChild(item);
            }
            _items.Clear();

            var data = Data.Take(Rows * Columns).ToArray();
            for (var i = 0; i < data.Length; i++)
            {
                var item = _createItem();
                item.SetData(data[i], i / Columns, i % Columns);
                _items.Add(item);
                AddChild(item);
            }

            var cell = _items.Count > 0 ? _items[0].BoundingRect.Size() : new Size(0, 0);
            for (var i = 0; i < _items.Count; i++)
            {
                _items[i].TransformModel.Position = new Vector2D(
                    i % Columns * (cell.Width + Configuration.HorizontalSpacing),
                    i / Columns * (cell.Height + Configuration.VerticalSpacing));
            }
            BoundingRect = new Rectangle(0, 0,
                Columns * cell.Width + Math.Max(0, Columns - 1) * Configuration.HorizontalSpacing,
                Rows * cell.Height + Math.Max(0, Rows - 1) * Configuration.VerticalSpacing);
        }
    }
}
