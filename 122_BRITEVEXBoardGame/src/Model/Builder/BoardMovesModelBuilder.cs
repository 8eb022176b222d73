/*
 * Turns a play-result DTO into a BoardMovesModel. BuildMovesModel first runs IsDtoValid, which
 * logs the first rule that fails and makes the method return BoardMovesModel.Empty. Only a DTO
 * that passes every check is read further. Rewards are converted one by one into BoardRewardModel
 * entries, sorted by source and wrapped in a BoardRewardsListModel, which the model receives
 * together with the copied position, wedge, checkpoint, token and shield data.
 */
using System.Linq;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.API.Model.Reward;
using BRITEVEX.BoardGame.Model.Dto;
using BRITEVEX.BoardGame.Model.Dto.Rewards;
using XLog;

namespace BRITEVEX.BoardGame.Model.Builder
{
	public class BoardMovesModelBuilder
	{
		/// <summary>
		/// Lower bound of the inclusive wedge id range; with maxWedgeId 8, ids 1 through 8 pass and
		/// 0 or 9 fail.
		/// </summary>
		private const int MinWedgeId = 1;

		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BoardMovesModelBuilder));

		public BoardMovesModel BuildMovesModel(
			BoardPlayResultDto movesDto,
			int maxWedgeId)
		{
			if (!IsDtoValid(movesDto, maxWedgeId))
				return BoardMovesModel.Empty;

			var boardRewardsList = BuildRewardsListModel(movesDto);

			// Shield is not part of validation, so a missing shield gives a null state and no
			// offer rather than an empty model.
			var shieldState = movesDto.shield?.status;
			var shieldOffer = movesDto.shield?.offer ?? false;

			return new BoardMovesModel(
				movesDto.startPosition,
				movesDto.wedge.id,
				movesDto.wedge.value,
				movesDto.checkpoints,
				boardRewardsList,
				movesDto.tokens,
				movesDto.timestamp,
				shieldState,
				shieldOffer);
		}

		private static bool IsDtoValid(BoardPlayResultDto dto, int maxWedgeId)
		{
			if (dto == null)
			{
				Log.Error($"Failed to build {nameof(BoardMovesModel)}. {typeof(BoardPlayResultDto)} is null.");
				return false;
			}

			// Wedge is null-checked here first, so the value check below and BuildMovesModel can
			// read wedge fields directly.
			if (dto.wedge == null || dto.wedge.id < MinWedgeId || dto.wedge.id > maxWedgeId)
			{
				Log.Error($"Failed to build {nameof(BoardMovesModel)}. Wedge id not in {MinWedgeId}..{maxWedgeId}.");
				return false;
			}

			if (dto.wedge.value < 0)
			{
				Log.Error($"Failed to build {nameof(BoardMovesModel)}. Wedge value should be at least {1}");
				return false;
			}

			// Checkpoints and rewards must be non-null but may be empty; an empty rewards array
			// produces an empty rewards list model.
			if (dto.checkpoints == null)
			{
				Log.Error($"Failed to build {nameof(BoardMovesModel)}. There no Checkpoints.");
				return false;
			}

			if (dto.rewards == null)
			{
				Log.Error($"Failed to build {nameof(BoardMovesModel)}. Rewards are null");
				return false;
			}

			if (dto.tokens < 0)
			{
				Log.Error($"Failed to build {nameof(BoardMovesModel)}. Tokens less than 0");
				return false;
			}

			return true;
		}

		private static BoardRewardsListModel BuildRewardsListModel(BoardPlayResultDto movesDto)
		{
			var boardRewardModels = BuildBoardRewardModels(movesDto.rewards);
			// OrderBy is a stable sort, so rewards that share a source keep the order they had in
			// the DTO.
			var orderedByRewardType = boardRewardModels.OrderBy(r => r.Source).ToArray();
			return new BoardRewardsListModel(orderedByRewardType);
		}

		private static BoardRewardModel[] BuildBoardRewardModels(BoardGameReward[] rewards)
		{
			BoardRewardModel[] result = new BoardRewardModel[rewards.Length];

			for (int i = 0; i < result.Length; i++)
			{
				var skuModel = BoardRewardsModelConverter.ToModel(rewards[i].sku);
				result[i] = new BoardRewardModel(skuModel, rewards[i].source);
			}

			return result;
		}
	}
}
