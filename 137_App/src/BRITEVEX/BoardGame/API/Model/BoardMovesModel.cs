using BRITEVEX.BoardGame.API.Model.Reward;

namespace BRITEVEX.BoardGame.API.Model
{
	/// <summary>
	/// The outcome of one roll; Empty when the server's answer failed validation.
	/// </summary>
	public class BoardMovesModel
	{
		public static readonly BoardMovesModel Empty = new BoardMovesModel(0, 0, 0, new int[0], BoardRewardsListModel.Empty, 0, 0, null, false);

		public int StartPosition { get; }
		public int WedgeId { get; }
		public int WedgeValue { get; }
		public int[] Checkpoints { get; }
		public BoardRewardsListModel Rewards { get; }
		public int Tokens { get; }
		public long Timestamp { get; }
		public string ShieldState { get; }
		public bool ShieldOffer { get; }

		public BoardMovesModel(int startPosition, int wedgeId, int wedgeValue, int[] checkpoints, BoardRewardsListModel rewards,
			int tokens, long timestamp, string shieldState, bool shieldOffer)
		{
			StartPosition = startPosition;
			WedgeId = wedgeId;
			WedgeValue = wedgeValue;
			Checkpoints = checkpoints;
			Rewards = rewards;
			Tokens = tokens;
			Timestamp = timestamp;
			ShieldState = shieldState;
			ShieldOffer = shieldOffer;
		}
	}
}
