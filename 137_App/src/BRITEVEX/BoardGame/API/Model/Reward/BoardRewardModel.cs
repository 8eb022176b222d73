namespace BRITEVEX.BoardGame.API.Model.Reward
{
	/// <summary>
	/// A reward won on the board, with its source.
	/// </summary>
	public class BoardRewardModel
	{
		public BoardRewardSkuModel Sku { get; }
		public BoardRewardSourceType Source { get; }

		public BoardRewardModel(BoardRewardSkuModel sku, BoardRewardSourceType source)
		{
			Sku = sku;
			Source = source;
		}
	}
}
