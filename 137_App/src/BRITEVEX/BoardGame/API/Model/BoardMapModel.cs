using BRITEVEX.BoardGame.API.Model.Reward;

namespace BRITEVEX.BoardGame.API.Model
{
	/// <summary>
	/// One board on the map: its prize, multiplier, state and the moves the player holds.
	/// </summary>
	public class BoardMapModel
	{
		public string Name { get; }
		public int Id { get; }
		public int CellsQuantity { get; }
		public BoardRewardCombinedModel BoardCompleteBoardRewardCombinedModel { get; }
		public double BoardCompleteMultiplierPercent { get; }
		public BoardInfoState State { get; set; }

		/// <summary>
		/// The board's preview picture (set once the map's assets came).
		/// </summary>
		public string BoardPreviewUrl { get; private set; }
		public int MovesLeft { get; }

		public BoardMapModel(string name, int id, int cellsQuantity, BoardRewardCombinedModel reward, double coinsMultiplier,
			BoardInfoState state, int tokens)
		{
			Name = name;
			Id = id;
			CellsQuantity = cellsQuantity;
			BoardCompleteBoardRewardCombinedModel = reward;
			BoardCompleteMultiplierPercent = coinsMultiplier;
			State = state;
			MovesLeft = tokens;
		}
	

		public void SetPreviewUrl(string url) => BoardPreviewUrl = url;

		public void SetActiveState() => State = BoardInfoState.Active;

		public void SetLockedState() => State = BoardInfoState.Locked;

		/// <summary>
		/// The board is being unlocked (its map item plays the unlock).
		/// </summary>
		public void SetToUnlockState() => State = BoardInfoState.ToUnlock;
	}
}
