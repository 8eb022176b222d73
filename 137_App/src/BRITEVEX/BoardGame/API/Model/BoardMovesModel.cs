using BRITEVEX.BoardGame.API.Enum;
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
		public BoardRewardsListModel BoardRewardsListModel { get; }
		public int MovesLeft { get; }
		public long Timestamp { get; }
		public string ShieldState { get; }
		public bool ShieldOffer { get; }

		public bool IsEmpty => this == Empty;

		/// <summary>
		/// What the shield did on this roll, from its state ("used", "wasted"); None without one.
		/// </summary>
		public ShieldStatus Shield =>
			System.Enum.TryParse(ShieldState, true, out ShieldStatus status) ? status : ShieldStatus.None;

		public BoardMovesModel(int startPosition, int wedgeId, int wedgeValue, int[] checkpoints, BoardRewardsListModel rewards,
			int tokens, long timestamp, string shieldState, bool shieldOffer)
		{
			StartPosition = startPosition;
			WedgeId = wedgeId;
			WedgeValue = wedgeValue;
			Checkpoints = checkpoints;
			BoardRewardsListModel = rewards;
			MovesLeft = tokens;
			Timestamp = timestamp;
			ShieldState = shieldState;
			ShieldOffer = shieldOffer;
		}
	}
}
