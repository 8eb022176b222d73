/*
 * Display modes of the contest panel. Normal is 0 and the default.
 */
namespace BRITEVEX.Machines.Tournamania.View
{
	public enum ContestPanelMode
	{
		Normal,
		NoContest,
		LevelIsNotEnough,
		Maintenance,
		ContestIsFull,
		SaIsForbidden
	}
}
