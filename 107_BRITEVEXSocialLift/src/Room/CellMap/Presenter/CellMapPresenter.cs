/*
 * Presents the room's isometric cell map. It builds the grid from the view's width and the room's
 * grid size, and hands the grid to a debug presenter. It then turns touches on the map into cell
 * positions, raised through CellClicked. It also answers path and cell lookups against that grid,
 * passing the room's cells as walkable and its machine cells as blocked. ReInitMap rebuilds the
 * grid and pushes it to the debug presenter whenever the room model changes.
 */
using System;
using System.Linq;
using SF.Common.Logging;
using BRITEVEX.SocialLift.Room.CellMap.Model;
using BRITEVEX.SocialLift.Room.CellMap.Model.IsometricModel;
using BRITEVEX.SocialLift.Room.CellMap.PathFinder;
using BRITEVEX.SocialLift.Room.CellMap.View;
using BRITEVEX.SocialLift.Room.Model;
using BRITEVEX.SocialLift.Room.View;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using BRITEVEX.Presenters.Presenter;
using SF.Common.View;

namespace BRITEVEX.SocialLift.Room.CellMap.Presenter
{
    public class CellMapPresenter : PresenterBase<ICellMap>, ICellMapPresenter
    {
        private readonly IIsometricGridBuilder _gridBuilder;
        private readonly IIsometricUtils _isometricUtils;
        private readonly IPathFinder _pathFinder;
        private readonly SocialLiftDebugMapPresenter _debugMapPresenter;

        private RoomModel _roomModel;
        private IsometricCell[][] _grid;

	    /// <summary>
	    /// Flipped on each call to OnMovingAreaTouch.
	    /// </summary>
	    private bool _debugInfoWasShown = false;

        /// <summary>
        /// Starts with a no-op handler so it can be raised without a null check.
        /// </summary>
        public event Action<CellPosition> CellClicked = a => { };

		/// <summary>
		/// Fetches the logger from the log manager on every access instead of caching it.
		/// </summary>
		private XLog.Logger Log
		{
			get
			{
				return XLog.LogManager.Default.GetLogger("CellMapPresenter");
			}
		}

		public CellMapPresenter(
            PresenterParameters parameters,
            RoomModel roomModel,
            IIsometricGridBuilder gridBuilder,
            IIsometricUtils isometricUtils,
            IPathFinder pathFinder,
            SocialLiftDebugMapPresenter.Factory debugMapFactory)
            : base(parameters)
        {
            _roomModel = roomModel;
            _gridBuilder = gridBuilder;
            _isometricUtils = isometricUtils;
            _pathFinder = pathFinder;

            // _roomModel must be set before this line, because GridSize reads it; the debug
            // presenter is created afterwards so it receives the built grid.
            _grid = _gridBuilder.Create(CellSideSize, GridSize, GridAreaCenterX);
            _debugMapPresenter = debugMapFactory(View, _roomModel, _grid);

            Subscribe();
		}

        /// <summary>
        /// Sizes are read again from the current view width and the new model, so a change of grid
        /// size or view width is picked up.
        /// </summary>
        public void ReInitMap(RoomModel roomModel)
        {
            _roomModel = roomModel;
            _grid = _gridBuilder.Create(CellSideSize, GridSize, GridAreaCenterX);
            _debugMapPresenter.ReInit(roomModel, _grid);
        }

		private int GridSize
		{
			get
			{
				return _roomModel.GridSize;
			}
		}

		private int GridAreaWidth
		{
			get
			{
				return View.CellMap.BoundingRect.Width;
			}
		}

		private int CellSideSize
		{
			get
			{
				// For example, a width of 1000 with GridSize 10 gives 1000 / 1.414 / 10 ≈ 70.7,
				// which truncates to 70.
				return (int)(GridAreaWidth / Math.Sqrt(2) / GridSize);
			}
		}

		private int GridAreaCenterX
		{
			get
			{
				// Used as the projection's x shift, which places the grid's top corner, flat
				// (0,0), at the horizontal centre of the area.
				return GridAreaWidth / 2;
			}
		}

        private void Subscribe()
        {
            // Routes touch input on the map to OnGridAreaTouch.
            View.MapTouchEvent += (w,e) => e.FilterEvent<TouchEvent>(() => OnGridAreaTouch(w,e));
        }

		/// <summary>
		/// Undoes the projection, then divides by the cell side. Row comes from the flat Y and
		/// column from the flat X, matching how the builder laid out cells: flat (25,37) with side
		/// 10 gives row 3 and column 2.
		/// </summary>
		private CellPosition GetCellPosition(Vector2D pointPosition)
		{
            var result = _isometricUtils.IsometricToCartesian(pointPosition, GridAreaCenterX);
            // Floor instead of a cast makes a value such as -0.5 become -1, so it is rejected
            // below rather than snapped onto row or column 0.
            var x = (int)Math.Floor(result.Y / CellSideSize);
            var y = (int)Math.Floor(result.X / CellSideSize);

            // One length serves both checks, since the grid is square.
            if (x < 0 || x >= _grid.Length || y < 0 || y >= _grid.Length)
            {
                Log.Info(LogCategory.Feature | LogCategory.Api, string.Format("Social lift OnFloorTouch: Selected cell[{0}][{1}] is out of grid range", x, y));
                return CellPosition.Empty;
            }

            return new CellPosition(x, y);
        }

        public IsometricCell[] GetPath(CellPosition startPosition, CellPosition goalPosition)
        {
            // Every room cell counts as walkable and every machine cell as blocked, except the
            // goal, which the path finder lets through.
            var path = _pathFinder.FindPath(_grid, startPosition, goalPosition, _roomModel.AllCells, _roomModel.MachineCells);
            if (path.IsNullOrEmpty())
            {
                Log.Info(LogCategory.Feature | LogCategory.Api, string.Format("Social lift GetPath: Path from cell[{0}][{1}] to cell[{2}][{3}] not found.", startPosition.RowId, startPosition.ColumnId, goalPosition.RowId, goalPosition.ColumnId));
                return null;
            }

            return path;
        }

        public void ShowTapingPointer(Vector2D position)
        {
            View.ShowTappingPointer(position);
        }
		
		public void AddObjectOnGrid(Monosyne.Scene.V3.AbstractNode gridObject)
        {
            View.AddObjectOnMapGrid(gridObject);
        }

        public void RemoveObject(Monosyne.Scene.V3.AbstractNode gridObject)
        {
            View.RemoveObjectFromMapGrid(gridObject);
        }

        /// <summary>
        /// Both indexes are range-checked before indexing; an out-of-range position is logged as an
        /// error and the shared IsometricCell.Empty is returned instead of throwing.
        /// </summary>
        public IsometricCell ToIsometricCell(CellPosition position)
        {
            var row = position.RowId >= 0 && position.RowId < _grid.Length ? _grid[position.RowId] : null;
            var cell = row != null && position.ColumnId >= 0 && position.ColumnId < row.Length ? row[position.ColumnId] : null;

            if (cell == null)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, string.Format("Social lift GetCell: cell {0}, {1} not found", position.RowId, position.ColumnId));
                return IsometricCell.Empty;
            }
            return cell;
        }

        #region Events
		
        protected void OnGridAreaTouch(Monosyne.Scene.V3.AbstractNode node, AbstractPointerEvent e)
        {
            var touch = e.Touch;
            // Converts the touch from world coordinates into the touched node's local coordinates
            // before mapping it to a cell.
            var pointPosition = node.CalculateWorldToLocal(new Vector2D(touch.Location.X, touch.Location.Y));

            var cellPosition = GetCellPosition(pointPosition);
            // A touch outside the grid is dropped without raising CellClicked.
            if (cellPosition == CellPosition.Empty)
				return;

            CellClicked(cellPosition);
        }

        /// <summary>
        /// Each call flips the flag, so calls alternate between setting and clearing it.
        /// </summary>
        private void OnMovingAreaTouch(Monosyne.Scene.V3.AbstractNode node, AbstractPointerEvent e)
        {
            if (_debugInfoWasShown)
            {
                _debugInfoWasShown = false;
                return;
            }
			
            _debugInfoWasShown = true;
		}

		#endregion

        /// <summary>
        /// Explicit interface implementation that exposes the base presenter's ViewContainer.
        /// </summary>
        Monosyne.Scene.V3.ContainerNode ICellMapPresenter.ViewContainer
        {
            get { return ViewContainer; }
        }
    }
}
