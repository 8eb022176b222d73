using Monosyne;

namespace BRITEVEX.BoardGame
{
	/// <summary>
	/// Places the cells of a snakes-and-ladders board on its background: cell 1 is at the bottom left, the first row runs
	/// to the right, the next one back to the left, and so on up. A position is the centre of the cell, with y growing
	/// downwards from the top of the background.
	/// </summary>
	public class BoardPositionCalculator
	{
		private readonly int _rows;
		private readonly int _columns;
		private readonly Size _size;
		private readonly BoardMargin _margins;

		public BoardPositionCalculator(int rows, int columns, Size size, BoardMargin margins)
		{
			_rows = rows;
			_columns = columns;
			_size = size;
			_margins = margins ?? BoardMargin.Empty;
		}

		public int MaxCellNumber => _rows * _columns;

		private float CellWidth => _columns > 0 ? (_size.Width - _margins.Left - _margins.Right) / _columns : 0;

		private float CellHeight => _rows > 0 ? (_size.Height - _margins.Top - _margins.Bottom) / _rows : 0;

		/// <summary>
		/// Cell 1 is row 0, column 0; on a 4-column board cell 5 is row 1, column 3 and cell 8 row 1, column 0.
		/// </summary>
		public Cell ConvertToCell(int cellNumber)
		{
			var index = System.Math.Max(0, cellNumber - 1);
			var row = _columns > 0 ? index / _columns : 0;
			var column = _columns > 0 ? index % _columns : 0;
			if (row % 2 == 1)
				column = _columns - 1 - column;
			return new Cell(row, column);
		}

		public Vector2D GetPosition(int cellNumber)
		{
			var cell = ConvertToCell(cellNumber);
			return new Vector2D(
				_margins.Left + (cell.Column + 0.5f) * CellWidth,
				_size.Height - _margins.Bottom - (cell.Row + 0.5f) * CellHeight);
		}
	}
}
