/*
 * Outcomes of a player profile operation: nothing, closed, or closed with a request.
 */
namespace BRITEVEX.PlayerProfile.View
{
	public enum PlayerProfileOperationResult
	{
		Nothing,
		Closed,
		ClosedWithRequest
	}
}
