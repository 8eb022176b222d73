/*
 * Builds a BoardMovesReceivedModel from a moves-received message DTO. The DTO is validated first,
 * then its source string is mapped to a MovesReceivedSourceType and its type string to a
 * BoardType. A failed validation or an unsupported board type both log an error and return
 * BoardMovesReceivedModel.Empty, so callers only need to check for Empty.
 */
using BRITEVEX.BoardGame.API.Enum;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.API.Subscription.Messages;
using BRITEVEX.BoardGame.Model.Dto;
using XLog;

namespace BRITEVEX.BoardGame.Model.Builder
{
	public class BoardMovesReceivedModelBuilder
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BoardMovesReceivedModelBuilder));

		public BoardMovesReceivedModel BuildModel(MovesReceivedMessageDto movesReceivedMessageDto)
		{
			if (!ValidateDto(movesReceivedMessageDto))
				return BoardMovesReceivedModel.Empty;

			var source = ConvertToSourceType(movesReceivedMessageDto.source);
			// A missing sourceId becomes an empty string, so the model is not given null here.
			var sourceId = movesReceivedMessageDto.sourceId ?? string.Empty;

			var boardType = ConvertToBoardType(movesReceivedMessageDto.type);
			if (boardType == BoardType.Unknown)
			{
				Log.Error($"Received not supported board type: {movesReceivedMessageDto.type}");
				return BoardMovesReceivedModel.Empty;
			}

			return new BoardMovesReceivedModel(
				movesReceivedMessageDto.tokens,
				movesReceivedMessageDto.maxTokens,
				movesReceivedMessageDto.timestamp,
				source,
				sourceId,
				boardType);
		}

		private static bool ValidateDto(MovesReceivedMessageDto movesReceivedMessageDto)
		{
			if (movesReceivedMessageDto == null)
			{
				Log.Error($"Failed to build {nameof(BoardMovesReceivedModel)}. {nameof(movesReceivedMessageDto)} is null.");
				return false;
			}

			// Each of tokens, maxTokens and timestamp must be at least 1; a message with tokens 0
			// is rejected even when the other two fields are valid.
			if (movesReceivedMessageDto.tokens < 1 ||
				movesReceivedMessageDto.maxTokens < 1 ||
				movesReceivedMessageDto.timestamp < 1)
			{
				Log.Error($"Failed to build {nameof(BoardMovesReceivedModel)}. {nameof(movesReceivedMessageDto)} data incorrect.");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Values matching neither converter constant fall back to Common instead of failing; the
		/// dice-compensation constant maps to CoinMovesConverted.
		/// </summary>
		private static MovesReceivedSourceType ConvertToSourceType(string source)
		{
			switch (source)
			{
				case SourceDtoConverter.SourceGoalAchieved:
					return MovesReceivedSourceType.GoalAchieved;
				case SourceDtoConverter.SourceDiceCompensation:
					return MovesReceivedSourceType.CoinMovesConverted;
				default:
					return MovesReceivedSourceType.Common;
			}
		}

		/// <summary>
		/// Only the snakes-and-ladders constant is recognised; every other value gives Unknown,
		/// which BuildModel treats as a rejection.
		/// </summary>
		private static BoardType ConvertToBoardType(string type)
		{
			switch (type)
			{
				case BoardTypeDtoConverter.BoardTypeSnl:
					return BoardType.SnakeAndLadders;

				default:
					return BoardType.Unknown;
			}
		}
	}
}
