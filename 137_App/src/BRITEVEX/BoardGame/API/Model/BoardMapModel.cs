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
		public BoardRewardCombinedModel Reward { get; }
		public double CoinsMultiplier { get; }
		public BoardInfoState State { get; set; }
		public int Tokens { get; }

		public BoardMapModel(string name, int id, int cellsQuantity, BoardRewardCombinedModel reward, double coinsMultiplier,
			BoardInfoState state, int tokens)
		{
			Name = name;
			Id = id;
			CellsQuantity = cellsQuantity;
			Reward = reward;
			CoinsMultiplier = coinsMultiplier;
			State = state;
			Tokens = tokens;
		}
	}
}
