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

        public Size ViewportSize { get; set; }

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
