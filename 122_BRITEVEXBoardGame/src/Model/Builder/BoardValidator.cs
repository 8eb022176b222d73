/*
 * Checks a board-challenge-with-state DTO before it is used to build board storage.
 * IsBoardChallengeWithStateDtoValid runs its checks in a fixed order and stops at the first
 * failure, logging an error. It checks the board list with each board's fields and quantities,
 * then the challenge asset id, the rewards list and the state quantities. The last check is that
 * the active board id names one of the listed boards. ValidateMinimumValue backs every numeric
 * rule.
 */
using System.Linq;
using Linq.Extras;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.Model.Dto;
using BRITEVEX.BoardGame.Model.Dto.Rewards;
using XLog;

namespace BRITEVEX.BoardGame.Model.Builder
{
	public class BoardValidator
	{
		private static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(BoardValidator));

		public bool IsBoardChallengeWithStateDtoValid(BoardChallengeWithStateDto dto)
		{
			if (dto == null)
			{
				Log.Error($"Failed to build {nameof(BoardStorage)}: {nameof(BoardChallengeWithStateDto)} is null.");
				return false;
			}

			// An empty or null board list is rejected here, as is a list in which any board fails
			// the per-board checks.
			if (dto.boards.IsNullOrEmpty() || !ValidateBoardInfos(dto.boards))
			{
				Log.Error($"Failed to build {nameof(BoardStorage)}: BoardInfo list is corrupted.");
				return false;
			}

			if (!DynamicAssets.API.AssetIdValidationModel.IsValid(dto.assetId))
			{
				Log.Error($"Failed to build {nameof(BoardStorage)}: {nameof(dto.assetId)} is not correct.");
				return false;
			}

			// The challenge rewards list may be empty and only null is rejected, whereas each
			// board must carry at least one reward.
			if (dto.rewards == null)
			{
				Log.Error($"Failed to build {nameof(BoardStorage)}: {nameof(dto.rewards)} list is null.");
				return false;
			}

			if (dto.state == null || !ValidateBoardStateQuantity(dto.state))
			{
				Log.Error($"Failed to build {nameof(BoardStorage)}: BoardState is null.");
				return false;
			}

			// All returns true when no board id equals state.boardId, so a state that points
			// outside the list is rejected; for example, boardId 3 with boards 1 and 2.
			if (dto.boards.All(boardInfo => boardInfo.id != dto.state.boardId))
			{
				Log.Error($"Could not build {nameof(BoardGameModel)}. There no {nameof(BoardInfoDto)} with active board id == {dto.state.boardId}");
				return false;
			}

			return true;
		}

		private bool ValidateBoardInfos(BoardInfoDto[] boardInfoList)
		{
			bool result = true;

			foreach (var boardInfo in boardInfoList)
			{
				// Once result is false, && short-circuits, so later boards are neither checked nor
				// logged and only the first bad board's error appears.
				result = result && ValidateFieldsNotNull(boardInfo) && ValidateBoardInfoQuantity(boardInfo);
			}

			return result;
		}

		private bool ValidateFieldsNotNull(BoardInfoDto dto)
		{
			if (dto.rewards.IsNullOrEmpty())
			{
				Log.Error($"Failed to build {nameof(BoardStorage)}: {nameof(BoardRewardSkuDto)} is empty.");
				return false;
			}

			if (string.IsNullOrEmpty(dto.name))
			{
				Log.Error($"Failed to build {nameof(BoardStorage)}: Boards name is empty.");
				return false;
			}

			return true;
		}

		private bool ValidateBoardInfoQuantity(BoardInfoDto boardInfoDto)
		{
			var isBoardAssetIdValid = DynamicAssets.API.AssetIdValidationModel.IsValid(boardInfoDto.assetId);
			if (!isBoardAssetIdValid)
				Log.Error($"Failed to build {nameof(BoardStorage)}. {nameof(boardInfoDto)}.{nameof(boardInfoDto.assetId)} incorrect.");

			// An invalid asset id is logged above and returns false without running the numeric
			// checks; columns, cells and coinsMultiplier must each be at least 1.
			return isBoardAssetIdValid
				   && ValidateMinimumValue(boardInfoDto.columnsQuantity, 1, $"Failed to build {nameof(BoardStorage)}. Columns quantity less 1")
				   && ValidateMinimumValue(boardInfoDto.cellsQuantity, 1, $"Failed to build {nameof(BoardStorage)}. Cells quantity less 1")
				   && ValidateMinimumValue((int)boardInfoDto.coinsMultiplier, 1, $"Failed to build {nameof(BoardStorage)}. CoinsMultiplier less 1");
		}

		private bool ValidateBoardStateQuantity(BoardStateDto dto)
		{
			// State quantities only need to be non-negative, so tokens 0 or position 0 pass while
			// -1 fails.
			return ValidateMinimumValue(dto.tokens, 0, $"Failed to build {nameof(BoardStorage)}. {nameof(BoardChallengeWithStateDto)}.state.{nameof(dto.tokens)} less 0.")
				   && ValidateMinimumValue(dto.maxTokens, 0, $"Failed to build {nameof(BoardStorage)}. {nameof(BoardChallengeWithStateDto)}.state.{nameof(dto.maxTokens)} less 0.")
				   && ValidateMinimumValue(dto.position, 0, $"Failed to build {nameof(BoardStorage)}. {nameof(BoardChallengeWithStateDto)}.state.{nameof(dto.position)} less 0.")
				   && ValidateMinimumValue(dto.boardId, 0, $"Failed to build {nameof(BoardStorage)}. {nameof(BoardChallengeWithStateDto)}.state.{nameof(dto.boardId)} less 0.");
		}

		/// <summary>
		/// The bound is inclusive: a value equal to minCorrectValue passes.
		/// </summary>
		private bool ValidateMinimumValue(int value, int minCorrectValue, string errorText)
		{
			if (value < minCorrectValue)
			{
				Log.Error(errorText);
				return false;
			}

			return true;
		}
	}
}
