/*
 * Win types with None set to -1, so Wild is 0 and TwentyFreeSpins is 6.
 */
namespace BRITEVEX.Machines.Slots.Games.Game364.MiniGame
{
	public enum ItemWinType
	{
		None = -1,
		Wild,
		FiveFreeSpins,
		SevenFreeSpins,
		TenFreeSpins,
		ElevenFreeSpins,
		FifteenFreeSpins,
		TwentyFreeSpins
	}
}
