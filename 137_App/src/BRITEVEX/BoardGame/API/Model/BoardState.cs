using BRITEVEX.BoardGame.API.Model.Reward;

namespace BRITEVEX.BoardGame.API.Model
{
	/// <summary>
	/// The active board: its layout, wedges and prize.
	/// </summary>
	public class BoardState
	{
		public int StageNumber { get; }
		public string BoardName { get; }
		public BoardRewardCombinedModel Reward { get; }
		public double CoinsMultiplier { get; }
		public int ColumnsQuantity { get; }
		public int RowsQuantity { get; }
		public BoardWedgeModel[] Wedges { get; }
		public string AssetId { get; }

		/// <summary>
		/// Rows of the background above the cells; the server sends none, so the cells fill it.
		/// </summary>
		public int ShiftedRowsQuantity { get; set; }

		public BoardState(int id, string name, BoardRewardCombinedModel reward, double coinsMultiplier, int columns, int rows,
			BoardWedgeModel[] wedges, string assetId)
		{
			StageNumber = id;
			BoardName = name;
			Reward = reward;
			CoinsMultiplier = coinsMultiplier;
			ColumnsQuantity = columns;
			RowsQuantity = rows;
			Wedges = wedges;
			AssetId = assetId;
		}
	}
}
