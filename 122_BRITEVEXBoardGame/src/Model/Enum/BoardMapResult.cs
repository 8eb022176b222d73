/*
 * Outcomes a board map command returns once it finishes.
 */
namespace BRITEVEX.BoardGame.Model.Enum
{
	public enum BoardMapResult
	{
		Nothing,
		OpenBoard,
		GameOver,
		Expired,
		Close,
		Closed,
		Completed
	}
}
