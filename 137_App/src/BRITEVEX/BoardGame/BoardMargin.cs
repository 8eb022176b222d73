namespace BRITEVEX.BoardGame
{
	/// <summary>
	/// The parts of a board's background, in pixels, that lie outside its grid of cells.
	/// </summary>
	public class BoardMargin
	{
		public static readonly BoardMargin Empty = new BoardMargin(0, 0, 0, 0);

		public float Left { get; }
		public float Top { get; }
		public float Right { get; }
		public float Bottom { get; }

		public BoardMargin(float left, float top, float right, float bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}
	}
}
