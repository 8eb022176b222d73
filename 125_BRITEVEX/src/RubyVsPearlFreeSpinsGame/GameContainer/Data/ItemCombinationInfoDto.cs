/*
 * Per-item pick result: its win type, coin amount, selection flag and completed-win counts.
 */
namespace BRITEVEX.RubyVsPearlFreeSpinsGame.GameContainer.Data
{
	public class ItemCombinationInfoDto
	{
		public int ItemId;

		public string WinType;

		public double CoinsWinAmount;

		public bool IsSelected;

		public bool IsFirstWinCompleted;

		public int WinCount;
	}
}
