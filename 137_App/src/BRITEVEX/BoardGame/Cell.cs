namespace BRITEVEX.BoardGame
{
	/// <summary>
	/// A board cell by its row (0 at the bottom) and column (0 at the left).
	/// </summary>
	public struct Cell
	{
		public int Row { get; }
		public int Column { get; }

		public Cell(int row, int column)
		{
			Row = row;
			Column = column;
		}
	}
}
