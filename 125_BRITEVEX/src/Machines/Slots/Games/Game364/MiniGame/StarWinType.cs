/*
 * Star win kinds: default or wild. Default is 0.
 */
namespace BRITEVEX.Machines.Slots.Games.Game364.MiniGame
{
	public enum StarWinType
	{
		Default,
		Wild
	}
}
