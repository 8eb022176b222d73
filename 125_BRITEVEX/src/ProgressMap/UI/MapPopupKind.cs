/*
 * Map popup kinds with numeric ids. Each WithSlotoquest variant equals its base id plus 11000, for
 * example 433 and 11433; GrizzlyKing has no such variant.
 */
namespace BRITEVEX.ProgressMap.UI
{
	public enum MapPopupKind
	{
		FarmMarket = 433,
		FarmMarketWithSlotoquest = 11433,

		MyDearPuppy = 444,
		MyDearPuppyWithSlotoquest = 11444,

		Civil3 = 458,
		Civil3WithSlotoquest = 11458,

		Wolf3 = 462,
		Wolf3WithSlotoquest = 11462,

		GrizzlyKing = 493,

		LucyCasino = 507,
		LucyCasinoWithSlotoquest = 11507,
	}
}
