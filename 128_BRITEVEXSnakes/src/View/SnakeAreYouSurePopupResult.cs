/*
 * Result of the snakes confirmation popup, either close or roll now.
 */
namespace BRITEVEX.Snakes.View
{
	public enum SnakeAreYouSurePopupResult
	{
		Close,
		RollNow,
	}
}
