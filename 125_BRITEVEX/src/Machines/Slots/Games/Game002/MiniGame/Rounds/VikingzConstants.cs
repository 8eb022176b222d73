/*
 * Vikingz round constants. 4 rows of 7 items make 28 items in all.
 */
namespace BRITEVEX.Machines.Slots.Games.Game002.MiniGame.Rounds
{
	public static class VikingzConstants
	{
		public const int BigWinCode = -1;
		public const int RowsCount = 4;
		public const int ItemsInLineCount = 7;
		public const int ResultShowingDelay = 2000;
	}
}
