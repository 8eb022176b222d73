/*
 * Carries one pick's outcome as read-only fields, set once in the constructor and read when the
 * finish animation is built.
 */
namespace BRITEVEX.Machines.Games.Game382.Slot.ScatterMiniGame
{
	internal class VegasCashPickerMiniGameDto
	{
		public readonly int Index;
		public readonly string WinType;
		public readonly int WinAmount;
		public readonly int WildCount;
		public readonly double InitialFsWinAmount;

		public VegasCashPickerMiniGameDto(int index, string winType, int winAmount, int wildCount, double initialFsWinAmount)
		{
			this.Index = index;
			this.WinType = winType;
			this.WinAmount = winAmount;
			this.WildCount = wildCount;
			this.InitialFsWinAmount = initialFsWinAmount;
		}
	}
}
