/*
 * Builds a BoardGameFullInfoModel from the challenge-with-state DTO, or returns the Empty model
 * when BoardValidator rejects the DTO. The result pairs two parts: a BoardStorage that maps every
 * board and marks its state relative to the active board, and a BoardGameModel for the active
 * board alone. Reward arrays go through BoardRewardsModelConverter, and only the first Coins SKU
 * and the first Card SKU are read. Remaining time in milliseconds becomes an absolute UTC expiry.
 */
using System;
using System.Linq;
using Monosyne.Ext;
using SF.Common.Model;
using SF.Common.Utils;
using BRITEVEX.BoardGame.API.Enum;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.API.Model.Reward;
using BRITEVEX.BoardGame.Model.Dto;
using BRITEVEX.BoardGame.Model.Dto.Rewards;
using BRITEVEX.BoardGame.Model.Dto.Rewards.SkuData;

namespace BRITEVEX.BoardGame.Model.Builder
{
	public class BoardFullInfoModelBuilder
	{
		private readonly BoardValidator _validator;

		public BoardFullInfoModelBuilder(BoardValidator validator)
		{
			_validator = validator;
		}

		public BoardGameFullInfoModel Build(BoardChallengeWithStateDto fullDto)
		{
			if (!_validator.IsBoardChallengeWithStateDtoValid(fullDto))
			{
				return BoardGameFullInfoModel.Empty;
			}

			return new BoardGameFullInfoModel(BuildBoardStorage(fullDto), BuildBoardGameModel(fullDto));
		}

		private static BoardGameModel BuildBoardGameModel(BoardChallengeWithStateDto fullDto)
		{
			var stateDto = fullDto.state;
			// First throws InvalidOperationException when no board has the state's boardId.
			var boardDto = fullDto.boards.First(boardInfo => boardInfo.id == stateDto.boardId);
			
			var userState = new UserState(stateDto.tokens, stateDto.maxTokens, stateDto.position, stateDto.shield, stateDto.offerShield);

			// This is integer division: 20 cells in 4 columns give 5 rows, and 22 cells also give
			// 5. Zero columns throws DivideByZeroException.
			var rows = (boardDto.cellsQuantity / boardDto.columnsQuantity);
			
			// Wedges are sorted by id, so the array order follows the ids whatever order the
			// server sends. A null or empty list gives an empty array.
			BoardWedgeModel[] wedges = boardDto.wedges.IsNullOrEmpty()
				? new BoardWedgeModel[0]
				: boardDto.wedges.OrderBy(w => w.id).Select(w => new BoardWedgeModel(w.id, w.value)).ToArray();

			var boardState = new BoardState(boardDto.id, boardDto.name, BuildRewardModel(boardDto.rewards), boardDto.coinsMultiplier.GetPercentage(),
				boardDto.columnsQuantity, rows, wedges, boardDto.assetId);

			var timeLeft = ConvertBoardTimeLeft(fullDto.timeLeft);

			return new BoardGameModel(userState, boardState, timeLeft, fullDto.challengeId, stateDto.status);
		}

		private static BoardStorage BuildBoardStorage(BoardChallengeWithStateDto fullDto)
		{
			// Storage coins come from the challenge-level rewards, not from any single board's
			// rewards.
			return new BoardStorage(BuildBoardsMapModels(fullDto.boards, fullDto.state.boardId, fullDto.state.tokens),
				fullDto.assetId, GetCoinsAmount(BuildRewardSkuModels(fullDto.rewards)), ConvertBoardTimeLeft(fullDto.timeLeft));
		}
		
		private static BoardMapModel[] BuildBoardsMapModels(BoardInfoDto[] boardsDto, int activeBoard, int tokens)
		{
			var maps = new BoardMapModel[boardsDto.Length];
			for (int i = 0; i < maps.Length; i++)
			{
				var mapDto = boardsDto[i];
				
				BoardInfoState boardState = CalcState(activeBoard, mapDto);

				maps[i] = new BoardMapModel(mapDto.name, mapDto.id, mapDto.cellsQuantity, BuildRewardModel(mapDto.rewards),
					mapDto.coinsMultiplier.GetPercentage(), boardState, tokens);
			}

			return maps;
		}


		private static BoardRewardCombinedModel BuildRewardModel(BoardRewardSkuDto[] rewards)
		{
			var rewardSkus = BuildRewardSkuModels(rewards);
			
			return new BoardRewardCombinedModel(GetCoinsAmount(rewardSkus), GetCardPackage(rewardSkus));
		}
		
		private static BoardRewardSkuModel[] BuildRewardSkuModels(BoardRewardSkuDto[] rewardDtoArray)
		{
			var models = new BoardRewardSkuModel[rewardDtoArray.Length];
			for (int i = 0; i < rewardDtoArray.Length; i++)
			{
				models[i] = BoardRewardsModelConverter.ToModel(rewardDtoArray[i]);
			}

			return models;
		}
		
		/// <summary>
		/// Returns 0 when there is no Coins SKU. Only the first Coins entry counts.
		/// </summary>
		private static double GetCoinsAmount(BoardRewardSkuModel[] rewards) => rewards
			.FirstOrDefault(sku => sku.Id == SkuId.Coins)
			?.GetData<CoinsSkuDataDto>().amount ?? 0;
	
		private static string GetCardPackage(BoardRewardSkuModel[] rewards) => rewards
			.FirstOrDefault(sku => sku.Id == SkuId.Card)
			?.GetData<CardSkuDataDto>().packageId ?? string.Empty;

		/// <summary>
		/// A board with an id below the active id is Done, above it is Locked, and equal is Active.
		/// For example, with active id 3, board 2 is Done and board 4 is Locked.
		/// </summary>
		private static BoardInfoState CalcState(int activeStage, BoardInfoDto boardDto) {
			var result = BoardInfoState.Active;

			if (boardDto.id < activeStage) {
				result = BoardInfoState.Done;
			} else if (boardDto.id > activeStage) {
				result = BoardInfoState.Locked;
			}

			return result;
		}

		/// <summary>
		/// Reads the clock on every call, so a timeLeft of 60000 means one minute from the moment
		/// of conversion. BuildBoardGameModel and BuildBoardStorage each convert separately.
		/// </summary>
		public static DateTime ConvertBoardTimeLeft(long timeLeft) {
			return DateTime.UtcNow.AddMilliseconds(timeLeft);
		}
	}
}
