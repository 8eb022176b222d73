using BRITEVEX.BoardGame.API.Enum;

namespace BRITEVEX.BoardGame.API.Model
{
	/// <summary>
	/// Moves granted by a pushed message; Empty for one that failed to build.
	/// </summary>
	public class BoardMovesReceivedModel
	{
		public static readonly BoardMovesReceivedModel Empty = new BoardMovesReceivedModel(0, 0, 0, MovesReceivedSourceType.Common, string.Empty, BoardType.Unknown);

		public int Tokens { get; }
		public int MaxTokens { get; }
		public long Timestamp { get; }
		public MovesReceivedSourceType Source { get; }
		public string SourceId { get; }
		public BoardType BoardType { get; }

		public BoardMovesReceivedModel(int tokens, int maxTokens, long timestamp, MovesReceivedSourceType source, string sourceId, BoardType boardType)
		{
			Tokens = tokens;
			MaxTokens = maxTokens;
			Timestamp = timestamp;
			Source = source;
			SourceId = sourceId;
			BoardType = boardType;
		}
	}
}
