namespace BRITEVEX.BoardGame.Builder
{
	/// <summary>
	/// Builds the pawn's move animation; the board controller that calls it is left out, so it holds nothing yet.
	/// </summary>
	public class PawnMoveAnimationBuilder
	{
	}
}
