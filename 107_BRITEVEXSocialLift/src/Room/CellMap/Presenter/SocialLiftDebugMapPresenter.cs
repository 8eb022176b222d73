/*
 * Debug overlay for the cell map. It keeps references to the map view, the room model and the
 * grid, and ReInit replaces the model and grid when the map is rebuilt. Its drawing methods add
 * DebugLineNode and DebugTextField children to the view's CellMap and remove them again by type.
 * Methods marked Conditional("DEV_BUILD") are called only when that symbol is defined at the call
 * site; otherwise the calls are dropped at compile time. AddCellDebugInfo carries no such mark but
 * runs through ShowGridDebugInfo, which does.
 */
using System.Diagnostics;
using System.Linq;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.DebugArea;
using SF.Common.View;
using BRITEVEX.SocialLift.Room.CellMap.Model;
using BRITEVEX.SocialLift.Room.CellMap.Model.IsometricModel;
using BRITEVEX.SocialLift.Room.CellMap.View;
using BRITEVEX.SocialLift.Room.Model;
using BRITEVEX.SocialLift.Room.View;

namespace BRITEVEX.SocialLift.Room.CellMap.Presenter
{
    public class SocialLiftDebugMapPresenter
    {
        /// <summary>
        /// The caller supplies the view, model and grid; the rest of the constructor's arguments
        /// come from whatever creates the factory.
        /// </summary>
        public delegate SocialLiftDebugMapPresenter Factory(ICellMap view, RoomModel roomModel, IsometricCell[][] grid);

        private readonly Game _game;
        private readonly ICellMap _view;
        private readonly IUIFactory _uiFactory;

        private RoomModel _roomModel;
        private IsometricCell[][] _grid;

        public SocialLiftDebugMapPresenter(
            Game game,
            IUIFactory uiFactory,
            ICellMap view, 
            RoomModel roomModel, 
            IsometricCell[][] grid)
        {
            _game = game;
            _view = view;
            _uiFactory = uiFactory;
            // The constructor reuses ReInit, so the model and grid are set in one place.
            ReInit(roomModel, grid);
        }

        /// <summary>
        /// Call this after every grid rebuild, or the overlay will keep reading the old grid and
        /// model.
        /// </summary>
        public void ReInit(RoomModel roomModel, IsometricCell[][] grid)
        {
            _roomModel = roomModel;
            _grid = grid;
        }

        [Conditional("DEV_BUILD")]
        public void ShowGridDebugInfo()
        {
            AddCellDebugInfo();
        }

        [Conditional("DEV_BUILD")]
        public void HideGridDebugInfo()
        {
        }

        [Conditional("DEV_BUILD")]
        private void AddGridDebugLines()
        {
            // These are the grid's top, left and right outer corners; an empty grid makes this
            // indexing throw.
            var topCorner = _grid[0][0].TopPoint;
            var leftCorner = _grid[_grid.Length - 1][0].LeftPoint;
            var rightCorner = _grid[0][_grid.Length - 1].RightPoint;

            for (var i = 0; i < _grid.Length; i++)
            {
                // ab and ab1 are the first and last cells of row i, and ac and ac1 are the first
                // and last cells of column i.
                var ab = _grid[i][0];
                var ab1 = _grid[i][_grid.Length - 1];
                var ac = _grid[0][i];
                var ac1 = _grid[_grid.Length - 1][i];
            }
        }

        [Conditional("DEV_BUILD")]
        private void AddDebugLine(Vector2D from, Vector2D to, Color color)
        {
            var debugLine = new DebugLineNode(_game, from, to, color);
            // The line is added straight to CellMap, so RemoveDebugLines can later find it by
            // type.
            _view.CellMap.AddChild(debugLine);
        }

        [Conditional("DEV_BUILD")]
        private void RemoveDebugLines()
        {
            // ToArray takes a snapshot so children can be removed without changing the collection
            // being enumerated.
            foreach (var child in _view.CellMap.Children.Where(c => c is DebugLineNode).ToArray())
            {
                _view.CellMap.RemoveChild(child);
            }
        }

        /// <summary>
        /// Walks every cell and builds a label from its position and content id; cells listed as
        /// room entries skip the content-type switch.
        /// </summary>
        private void AddCellDebugInfo()
        {
            foreach (var cells in _grid)
            {
                foreach (var cell in cells)
                {
                    var content = _roomModel.GetCellContent(cell.Position);

                    string info = $"({cell.Position.RowId},{cell.Position.ColumnId}) {content.Id}";
                    if (!_roomModel.RoomEntries.Contains(cell.Position))
                    {
                        switch (content.ContentType)
                        {
                            case CellContentType.Hall:
                                break;
                        }
                    }
                }
            }
        }

        [Conditional("DEV_BUILD")]
        private void AddCellInfo(string info, Vector2D position, Color color)
        {
            // The text field is created through the UI factory, then given its position, colour
            // and text before it is attached to CellMap.
            var content = _uiFactory.CreateAndInitialize<DebugTextField>();
            content.SetPosition(position);
            content.SetTextColor(color);
            content.SetText(info);
            _view.CellMap.AddChild(content);
        }

        [Conditional("DEV_BUILD")]
        private void RemoveCellDebugInfo()
        {
            // Same snapshot-then-remove pattern as RemoveDebugLines, matched on DebugTextField.
            foreach (var child in _view.CellMap.Children.Where(c => c is DebugTextField).ToArray())
            {
                _view.CellMap.RemoveChild(child);
            }
        }
    }
}
