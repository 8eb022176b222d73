// Stand-in for the Monosyne engine's table (Monosyne.Scene.V3.Widgets.TableNode): shows its data model's items as its
// children, one view a cell (the binding's view for the item, placed at its column and row); a new data model takes
// the old cells' views back to the binding first, as does the model's Invalidate. There is no scrolling here: every
// cell is a child.
using Monosyne.MVC;

namespace Monosyne.Scene.V3.Widgets
{
    public class TableNode : WidgetNode
    {
        private readonly DataViewBinding _binding;
        private IDataModel _dataModel;
        private readonly System.Collections.Generic.List<(int Row, AbstractNode View)> _cells = new System.Collections.Generic.List<(int Row, AbstractNode View)>();

        public TableNode(Game game, DataViewBinding binding) : base(game)
        {
            _binding = binding;
        }

        /// <summary>A table of the binding's views, with room for capacity cells.</summary>
        public TableNode(Game game, IDataViewBinding binding = null, int capacity = 0) : base(game)
        {
            _binding = binding as DataViewBinding;
        }

        public Size ViewportSize { get; set; }

        /// <summary>How a scroll to an offset (ScrollTo) plays over the frames; it tells when the scroll has finished.</summary>
        public InterpolateScrollToBehavior ScrollToBehaviour { get; set; } = new InterpolateScrollToBehavior();

        /// <summary>Where the row begins in the table's content (the rows above it).</summary>
        public int RowVisualPos(int row) => VisualRect(0, row).Y;

        /// <summary>How the table sizes itself to its cells (only kept).</summary>
        public Monosyne.Scene.SizeMode SizeMode { get; set; }

        /// <summary>How the table scrolls (none: it does not; only kept).</summary>
        public Monosyne.Scene.ScrollBehavior ScrollBehaviour { get; set; } = new Monosyne.Scene.ScrollBehavior();

        /// <summary>Scrolls the cells to the offset over the time given (at once here).</summary>
        public void ScrollToPosition(Vector2D offset, int durationMs) => ScrollTo(offset);

        /// <summary>Scrolls the cells to the offset at once.</summary>
        public void ScrollToPosition(Vector2D offset) => ScrollTo(offset);

        /// <summary>Scrolls to the offset (eased over the duration; here at once), then runs onFinished.</summary>
        public void ScrollToPosition(Vector2D offset, int durationMs, System.Func<float, float> easing, System.Action onFinished)
        {
            ScrollTo(offset);
            onFinished?.Invoke();
        }

        /// <summary>Where the item of the cell lies in the table's content.</summary>
        public Vector2D GetItemLocalPosition(int row, int column)
        {
            var rect = VisualRect(column, row);
            return new Vector2D(rect.X, rect.Y);
        }

        /// <summary>The node that holds the table's cells as they scroll; while it blocks events, none reaches a cell.</summary>
        public TableContentView ContentView { get; } = new TableContentView();

        /// <summary>The bar that shows the scroll position (only kept: there is no scrolling here).</summary>
        public AbstractScrollBarNode VerticalBar { get; set; }

        /// <summary>How far a mouse wheel step scrolls (only kept).</summary>
        public float WheelSensitivity { get; set; }

        public int DefaultRowHeight { get; set; }

        public int DefaultColumnWidth { get; set; }

        public ResizeMode DefaultRowResizeMode { get; set; }

        public ResizeMode DefaultColumnResizeMode { get; set; }

        /// <summary>The row and column of a cell the player touched (System.Index: its row; see TableIndexExtensions).</summary>
        public event System.Action<System.Index> IndexTouchUp;

        /// <summary>How far the cells are scrolled (there is no scrolling here: it is only kept).</summary>
        public Vector2D ContentOffset { get; set; }

        /// <summary>Raised with the new offset when the cells are scrolled.</summary>
        public event System.Action<Vector2D> Scroll;


        /// <summary>Scrolls the cells to the offset over the time given (at once here).</summary>
        public System.Threading.Tasks.Task ScrollToPositionAsync(Vector2D offset, int durationMs)
        {
            ScrollTo(offset);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>Scrolls the cells to the offset.</summary>
        public void ScrollTo(Vector2D offset)
        {
            ContentOffset = offset;
            Scroll?.Invoke(offset);
            ScrollBehaviour?.OnPositionChanged(offset);
            ScrollToBehaviour.Play(offset, Game?.FramePulse);
        }

        /// <summary>The height of the row: the default row height, else its cells' tallest view.</summary>
        public int RowHeight(int row)
        {
            if (_rowHeights.TryGetValue(row, out var rowHeight))
                return rowHeight;
            if (DefaultRowHeight > 0)
                return (int)DefaultRowHeight;
            var height = 0f;
            foreach (var cell in _cells)
                if (cell.Row == row)
                    height = System.Math.Max(height, cell.View.BoundingRect.Height);
            return (int)height;
        }

        private readonly System.Collections.Generic.Dictionary<int, int> _rowHeights = new System.Collections.Generic.Dictionary<int, int>();

        /// <summary>Gives the row its own height (123's clan questions open and close their answers so).</summary>
        public void SetRowHeight(int row, int height) => _rowHeights[row] = height;

        private readonly System.Collections.Generic.Dictionary<int, float> _columnWidths = new System.Collections.Generic.Dictionary<int, float>();

        /// <summary>Gives the column its own width (the others keep the default column width).</summary>
        public void SetColumnWidth(int column, float width) => _columnWidths[column] = width;

        public float ColumnWidth(int column) => _columnWidths.TryGetValue(column, out var width) ? width : DefaultColumnWidth;

        /// <summary>Where the cell lies in the table's content: after the columns left of it and the rows above it.</summary>
        public Rectangle VisualRect(int column, int row)
        {
            var x = 0f;
            for (var c = 0; c < column; c++)
                x += ColumnWidth(c);
            var y = 0;
            for (var r = 0; r < row; r++)
                y += RowHeight(r);
            return new Rectangle((int)x, y, (int)ColumnWidth(column), RowHeight(row));
        }

        private Size? _contentSize;

        /// <summary>
        /// The size of all the cells: the rows' heights, and the columns' widths (the viewport's width when no column width
        /// is set); unless a size is set (a list that knows its rows' size sets it).
        /// </summary>
        public Size ContentSize
        {
            set => _contentSize = value;
            get
            {
                if (_contentSize.HasValue)
                    return _contentSize.Value;
                var height = 0;
                for (var row = 0; row < (_dataModel?.RowsCount ?? 0); row++)
                    height += RowHeight(row);
                var width = DefaultColumnWidth > 0 ? (_dataModel?.ColumnsCount ?? 0) * DefaultColumnWidth : ViewportSize.Width;
                return new Size((int)width, height);
            }
        }

        /// <summary>The cells shown, by their row (every cell is shown here: there is no scrolling).</summary>
        public System.Collections.Generic.List<(System.Index Index, AbstractNode View, Rectangle VisualRect)> VisibleIndexes()
        {
            var visible = new System.Collections.Generic.List<(System.Index Index, AbstractNode View, Rectangle VisualRect)>();
            foreach (var cell in _cells)
                visible.Add((new System.Index(cell.Row), cell.View, VisualRect(0, cell.Row)));
            return visible;
        }

        /// <summary>The cells shown as scroll items, in their order (every cell is shown here: there is no scrolling).</summary>
        public System.Collections.Generic.List<TableVisibleItem> CurrentVisibleItems
        {
            get
            {
                var items = new System.Collections.Generic.List<TableVisibleItem>();
                foreach (var cell in _cells)
                    items.Add(new TableVisibleItem(new System.Index(cell.Row), cell.View as SF.Common.UI.ModelView.V3.ScrollItemNode));
                return items;
            }
        }

        /// <summary>The player lifts a touch on the cell of the row.</summary>
        public void TouchUpRow(int row) => DoIndexTouchUp(new System.Index(row));

        /// <summary>A touch lifted on the table is lifted at its point.</summary>
        protected override void OnTouch(Monosyne.Events.AbstractTouchEvent touchEvent)
        {
            if (touchEvent is Monosyne.Events.UpEvent)
                OnPointTouchUp(touchEvent.Position);
        }

        /// <summary>A touch lifted at the point (in the table's content): the cell under it, if any, is touched up.</summary>
        protected virtual void OnPointTouchUp(Vector2D point)
        {
            foreach (var cell in _cells)
                if (cell.View.IsInPoint(point))
                {
                    DoIndexTouchUp(new System.Index(cell.Row));
                    return;
                }
        }

        /// <summary>The player lifted a touch on the cell: raises IndexTouchUp.</summary>
        protected virtual void DoIndexTouchUp(System.Index index) => IndexTouchUp?.Invoke(index);

        public IDataModel DataModel
        {
            get => _dataModel;
            set
            {
                if (_dataModel != null)
                    _dataModel.Invalidated -= ShowCells;
                _dataModel = value;
                if (value != null)
                    value.Invalidated += ShowCells;
                ShowCells();
            }
        }

        /// <summary>Builds the cells' views again for the data model as it is now.</summary>
        public void ReInitialize() => ShowCells();

        /// <summary>The table lets go of its data: it stops following the data model and releases its cells' views.</summary>
        public void Release()
        {
            if (_dataModel != null)
                _dataModel.Invalidated -= ShowCells;
            _dataModel = null;
            foreach (var cell in _cells)
                _binding.ReleaseView(cell.View);
            _cells.Clear();
        }

        private void ShowCells()
        {
            foreach (var cell in Children)
                _binding.ReleaseView(cell);
            _cells.Clear();
            var value = _dataModel;
            if (value == null)
                return;
            for (var row = 0; row < value.RowsCount; row++)
            for (var column = 0; column < value.ColumnsCount; column++)
            {
                var item = value.Data(row, column);
                if (item == null)
                    continue;
                var view = _binding.GetView(item, row, column, row * value.ColumnsCount + column);
                view.TransformModel.Position = new Vector2D(column * DefaultColumnWidth, row * DefaultRowHeight);
                AddChild(view);
                _cells.Add((row, view));
            }
        }
    }
}
