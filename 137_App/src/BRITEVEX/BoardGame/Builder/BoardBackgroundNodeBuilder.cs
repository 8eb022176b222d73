namespace BRITEVEX.BoardGame.Builder
{
	/// <summary>
	/// Builds the board's background node from its asset; the board controller that calls it is left out, so it holds nothing yet.
	/// </summary>
	public class BoardBackgroundNodeBuilder
	{
	}
}
