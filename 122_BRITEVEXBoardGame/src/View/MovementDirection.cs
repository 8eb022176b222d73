/*
 * Four directions a pawn can face or move on the board.
 */
namespace BRITEVEX.BoardGame.View
{
	public enum MovementDirection
	{
		Right,
		Left,
		Up,
		Down,
	}
}
