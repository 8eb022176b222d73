/*
 * Builds a square jagged grid of isometric cells, indexed [row][column]. Each cell is first laid
 * out as a cellSize square in flat space, with its corner at x = column*cellSize and y =
 * row*cellSize. Its four corners are then projected through the injected IIsometricUtils using
 * gridXShift. The centre is then derived from the projected corners. The result holds screen
 * points only and carries no room content.
 */
using Monosyne;

namespace BRITEVEX.SocialLift.Room.CellMap.Model.IsometricModel
{
    public class IsometricGridBuilder : IIsometricGridBuilder
    {
        private readonly IIsometricUtils _isometricUtils;

        public IsometricGridBuilder(IIsometricUtils isometricUtils)
        {
            _isometricUtils = isometricUtils;
        }

        /// <summary>
        /// With cellSize 10, cell (0,0) and gridXShift 100, the corners come out as top (100,0),
        /// right (110,5), bottom (100,10) and left (90,5), and the centre as (100,5).
        /// </summary>
        public IsometricCell[][] Create(int cellSize, int cellsCount, int gridXShift)
        {
            var cartesianGrid = new IsometricCell[cellsCount][];

            for (var row = 0; row < cellsCount; row++)
            {
                cartesianGrid[row] = new IsometricCell[cellsCount];
                for (var column = 0; column < cellsCount; column++)
                {
                    // The flat x coordinate is stored in RowId and comes from the column, while y
                    // is stored in ColumnId and comes from the row, so the flat x axis runs along
                    // the columns.
                    var cartCell = new CartesianCell(new CellPosition(column * cellSize, row * cellSize), cellSize, cellSize);
                    var isoCell = new IsometricCell
                    {
                        Position = new CellPosition(row, column),
                        TopPoint = _isometricUtils.CartesianCoordinatesToIsometric(new Vector2D(cartCell.Position.RowId, cartCell.Position.ColumnId), gridXShift),
                        RightPoint = _isometricUtils.CartesianCoordinatesToIsometric(new Vector2D(cartCell.Position.RowId + cartCell.Weight, cartCell.Position.ColumnId), gridXShift),
                        BottomPoint = _isometricUtils.CartesianCoordinatesToIsometric(new Vector2D(cartCell.Position.RowId + cartCell.Weight, cartCell.Position.ColumnId + cartCell.Weight), gridXShift),
                        LeftPoint = _isometricUtils.CartesianCoordinatesToIsometric(new Vector2D(cartCell.Position.RowId, cartCell.Position.ColumnId + cartCell.Weight), gridXShift)
                    };
                    // The left and right corners share the same height, so their midpoint is the
                    // diamond's centre.
                    isoCell.CenterPoint = new Vector2D((isoCell.LeftPoint.X + isoCell.RightPoint.X) / 2, (isoCell.LeftPoint.Y + isoCell.RightPoint.Y) / 2);
                    cartesianGrid[row][column] = isoCell;
                }
            }
            return cartesianGrid;
        }
    }
}
