using System;
using BRITEVEX.BoardGame.API.Enum;

namespace BRITEVEX.BoardGame.API.Model
{
	/// <summary>
	/// The game on the active board: the player's state, the board, its expiry and the challenge.
	/// </summary>
	public class BoardGameModel
	{
		public static readonly BoardGameModel Empty = new BoardGameModel(null, null, DateTime.MinValue, string.Empty, default(BoardStatus));

		public bool IsEmpty => this == Empty;

		public UserState UserState { get; }
		public BoardState BoardState { get; }
		public DateTime ExpiredDateTimeUtc { get; }
		public string ChallengeId { get; }
		public BoardStatus Status { get; }

		public BoardGameModel(UserState userState, BoardState boardState, DateTime expiredDateTimeUtc, string challengeId, BoardStatus status)
		{
			UserState = userState;
			BoardState = boardState;
			ExpiredDateTimeUtc = expiredDateTimeUtc;
			ChallengeId = challengeId;
			Status = status;
		}
	}
}
