/*
 * Board state as received; the builder reads boards to set the first, last and completed flags,
 * and items to match bundles by id.
 */
namespace BRITEVEX.PickGame.Model.Dto {
	public class PickGameBoardInfoDto
	{
		public PickGameBoardShortInfoDto[] boards;
		public int currentBoardId;
		public PickGameItemInfoDto[] items;
		public int blastGameId;
		public string assetId;
		public string finalBundleId;
		public int currentBoardPosition;
		public int totalBoardsAmount;
		public int extraPicksAmount;
		public string status;
	}
}
