/*
 * Saga navigation targets. None is explicitly zero, and the rest count up from one.
 */
namespace BRITEVEX.Saga.Enum
{
	public enum SagaNavigationType
	{
		None = 0,
		Map,
		LastVisitedIsland,
		LastAvailableIsland,
		NextIsland,
		PreviousIsland,
		EventIsland,
		OtherIsland,
		Collect,
		Islands,
		MapAndIsland,
		Tree,
		FromProfileOrLobby
	}
}
