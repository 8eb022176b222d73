/*
 * The two kinds of Game275 mini-game round. Selector is 0 and the default.
 */
namespace BRITEVEX.Machines.Slots.Games.Game275.MiniGame
{
	public enum RoundType
	{
		Selector,
		Picker
	}
}
