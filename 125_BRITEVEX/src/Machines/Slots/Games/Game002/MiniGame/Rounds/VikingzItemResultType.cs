/*
 * Result an item can show in a Vikingz round: win, big win or lose.
 */
namespace BRITEVEX.Machines.Slots.Games.Game002.MiniGame.Rounds
{
	public enum VikingzItemResultType
	{
		Win,
		BigWin,
		Lose,
	}
}
