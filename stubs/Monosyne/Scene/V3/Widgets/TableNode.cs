// Stand-in for the Monosyne engine's table (Monosyne.Scene.V3.Widgets.TableNode): shows its data model's items as its
// children, one view a cell (the binding's view for the item, placed at its column and row); a new data model takes
// the old cells' views back to the binding first, as does the model's Invalidate. There is no scrolling here: every
// cell is a child.
using Monosyne.MVC;

namespace Monosyne.Scene.V3.Widgets
{
    public class TableNode : ContainerNode
    {
        private readonly DataViewBinding _binding;
        private IDataModel _dataModel;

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

        /// <summary>The size of all the cells (only kept: there is no scrolling here).</summary>
        public Size ContentSize { get; set; }

        /// <summary>How the table sizes itself to its cells (only kept).</summary>
        public Monosyne.Scene.SizeMode SizeMode { get; set; }

        /// <summary>How the table scrolls (none: it does not; only kept).</summary>
        public IScrollBehaviour ScrollBehaviour { get; set; }

        /// <summary>Scrolls the cells to the offset (only kept as ContentOffset).</summary>
        public void ScrollTo(Vector2D offset) => ContentOffset = offset;

        /// <summary>Scrolls the cells to the offset over the time given (only kept as ContentOffset).</summary>
        public void ScrollToPosition(Vector2D offset, int durationMs) => ContentOffset = offset;

        /// <summary>The bar that shows the scroll position (only kept: there is no scrolling here).</summary>
        public AbstractScrollBarNode VerticalBar { get; set; }

        /// <summary>How far a mouse wheel step scrolls (only kept).</summary>
        public float WheelSensitivity { get; set; }

        public float DefaultRowHeight { get; set; }

        public float DefaultColumnWidth { get; set; }

        public ResizeMode DefaultRowResizeMode { get; set; }

        public ResizeMode DefaultColumnResizeMode { get; set; }

        /// <summary>The row and column of a cell the player touched (System.Index: its row; see TableIndexExtensions).</summary>
        public event System.Action<System.Index> IndexTouchUp;

        /// <summary>How far the cells are scrolled (there is no scrolling here: it is only kept).</summary>
        public Vector2D ContentOffset { get; set; }

        /// <summary>The player lifts a touch on the cell of the row.</summary>
        public void TouchUpRow(int row) => IndexTouchUp?.Invoke(new System.Index(row));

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

        private void ShowCells()
        {
            foreach (var cell in Children)
                _binding.ReleaseView(cell);
            var value = _dataModel;
            if (value == null)
                return;
            for (var row = 0; row < value.RowsCount; row++)
            for (var column = 0; column < value.ColumnsCount; column++)
            {
                var item = value.Data(row, column);
                if (item == null)
                    continue;
                var view = _binding.GetView(item, row * value.ColumnsCount + column);
                view.TransformModel.Position = new Vector2D(column * DefaultColumnWidth, row * DefaultRowHeight);
                AddChild(view);
            }
        }
    }
}
