using BRITEVEX.BoardGame.API.Enum;

namespace BRITEVEX.BoardGame.API.Model
{
	/// <summary>
	/// Moves granted by a pushed message; Empty for one that failed to build.
	/// </summary>
	public class BoardMovesReceivedModel
	{
		public static readonly BoardMovesReceivedModel Empty = new BoardMovesReceivedModel(0, 0, 0, MovesReceivedSourceType.Common, string.Empty, BoardType.Unknown);

		public int MovesCount { get; }
		public int MaxMovesCount { get; }
		public long Timestamp { get; }
		public MovesReceivedSourceType SourceType { get; }
		/// <summary>
		/// The id of what granted the moves (the message's sourceId).
		/// </summary>
		public string EventId { get; }
		public BoardType BoardType { get; }

		/// <summary>
		/// The moves reached their cap.
		/// </summary>
		public bool IsReachedMaximumMoves => MovesCount >= MaxMovesCount;

		public BoardMovesReceivedModel(int tokens, int maxTokens, long timestamp, MovesReceivedSourceType source, string sourceId, BoardType boardType)
		{
			MovesCount = tokens;
			MaxMovesCount = maxTokens;
			Timestamp = timestamp;
			SourceType = source;
			EventId = sourceId;
			BoardType = boardType;
		}
	}
}
