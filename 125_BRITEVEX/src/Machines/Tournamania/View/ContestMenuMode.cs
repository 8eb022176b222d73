/*
 * Which contest menu view is open. The enum is internal to its assembly.
 */
namespace BRITEVEX.Machines.Tournamania.View
{
	internal enum ContestMenuMode
	{
		Normal,
		AllPrizesOpen,
		Top3Open,
		SwitchGamesOpen,
	}
}
