/*
 * Stages of a player icon flip, declared in order: start, normal, finish.
 */
namespace BRITEVEX.Machines.Tournamania.View
{
	internal enum PlayerIconState
	{
		FlipStart,
		Normal,
		FlipFinish
	}
}
