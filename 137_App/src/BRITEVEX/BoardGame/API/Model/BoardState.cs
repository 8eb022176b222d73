namespace BRITEVEX.BoardGame.API.Model
{
	/// <summary>
	/// The active board: its layout, wedges and prize.
	/// </summary>
	public class BoardState
	{
		public int Id { get; }
		public string Name { get; }
		public BoardRewardCombinedModel Reward { get; }
		public double CoinsMultiplier { get; }
		public int Columns { get; }
		public int Rows { get; }
		public BoardWedgeModel[] Wedges { get; }
		public string AssetId { get; }

		public BoardState(int id, string name, BoardRewardCombinedModel reward, double coinsMultiplier, int columns, int rows,
			BoardWedgeModel[] wedges, string assetId)
		{
			Id = id;
			Name = name;
			Reward = reward;
			CoinsMultiplier = coinsMultiplier;
			Columns = columns;
			Rows = rows;
			Wedges = wedges;
			AssetId = assetId;
		}
	}
}
