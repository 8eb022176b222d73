/*
 * Box kinds in the Game321 mini-game: win points or win picks.
 */
namespace BRITEVEX.Machines.Slots.Games.Game321.MiniGame
{
	public enum BoxTypes
	{
		WinPoints,
		WinPicks,
	}
}
