/*
 * Display states for a Game364 mini-game item. Default is 0.
 */
namespace BRITEVEX.Machines.Slots.Games.Game364.MiniGame
{
	public enum ItemState
	{
		Default, 
		Static, 
		Dim, 
		Win, 
		Lose,
		Show
	}
}
