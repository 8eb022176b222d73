/*
 * Turns deserialized pick game DTOs and bundle arrays into API models. Each public Build method
 * first runs a PickGameDataValidator check and returns the model's Empty instance when that check
 * fails. Bundles are matched to boards and items by string id, with BundleModel.Empty as the
 * fallback. Coin amounts are read from a bundle's sku units, and reward DTO lists are mapped by
 * skuId. The builder keeps no state beyond its static logger.
 */
using Linq.Extras;
using BRITEVEX.Achievements.API.Model;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.API.Model;
using BRITEVEX.PickGame.Model.Dto;
using BRITEVEX.PickGame.Model.Dto.Converter;
using BRITEVEX.PickGame.Model.Dto.Rewards;
using BRITEVEX.PickGame.Model.Dto.Rewards.RewardResult;
using System.Linq;
using XLog;
using BRITEVEX.PickGame.API.Model.Rewards;
using System;
using BRITEVEX.PickGame.API.Enum.PickGame;
using BRITEVEX.PickGame.API.Model.Rewards.RewardResult;
using BRITEVEX.Shared.Extensions;
using System.Collections.Generic;
using BRITEVEX.PickGame.Model.Dto.Rewards.SkuData;
using BRITEVEX.Localization.API.Model;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.API.SkuUnitData;
using BRITEVEX.SkuHandler.Model;
using BRITEVEX.SkuHandler.SkuData;
using BRITEVEX.SkuHandler.SkuUnitData;

namespace BRITEVEX.PickGame.Model
{
	public class PickGameModelsBuilder
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("PickGameModelsBuilder");

		/// <summary>
		/// Sentinel returned by the coin helpers and GetRewardAmount when validation fails; because
		/// it is negative, it fails the &gt; 0.0 test that marks the first board in a cycle.
		/// </summary>
		private const int CoinsDefaultValue = -1;
		
		/// <summary>
		/// The first and last flags compare currentBoardPosition with the smallest and largest
		/// board id. For example, with ids 1, 2 and 3 and position 3, the board is last and not
		/// first.
		/// </summary>
		public PickGameBoardInfoModel BuildPickGameFullInfoModel(PickGameBoardInfoDto boardInfoDto, BundleModel[] bundles, PickGameType type)
		{
			if (PickGameDataValidator.ValidateBoardInfoDto(boardInfoDto))
			{
				// Max and Min need a non-empty boards array.
				int lastBoardId = boardInfoDto.boards.Max(i => i.id);
				int firstBoardId = boardInfoDto.boards.Min(i => i.id);
				// NORMAL games take the top-level finalBundleId; other types take the bundle id of
				// the board with the highest id, which always exists because lastBoardId comes
				// from the same array.
				var finalBundleId = type == PickGameType.NORMAL
					? boardInfoDto.finalBundleId
					: boardInfoDto.boards.FirstOrDefault(b => b.id == lastBoardId)?.finalBundleId;
				
				// An unmatched id falls back to BundleModel.Empty, so the coin lookup never
				// receives a null element.
				var _finalBundle = bundles.FirstOrDefault(b => b.Id == finalBundleId) ?? BundleModel.Empty;

				return new PickGameBoardInfoModel(
					type,
					BuildPickGameItemInfoModelsList(boardInfoDto.items, bundles),
						boardInfoDto.blastGameId,
						boardInfoDto.assetId,
						finalBundleId,
						boardInfoDto.currentBoardPosition,
						boardInfoDto.totalBoardsAmount,
						boardInfoDto.extraPicksAmount,
						PickGameStringToEnumConverter.ConvertBoardStatus(boardInfoDto.status),
						GetCoinsRewardAmount(new []{_finalBundle}, type),
						boardInfoDto.currentBoardPosition == lastBoardId,
						BuildBoardsShortInfoModelsList(boardInfoDto.boards, bundles, boardInfoDto.currentBoardPosition),
						boardInfoDto.currentBoardId,
						boardInfoDto.currentBoardPosition == firstBoardId);
			}
			else
			{
				Log.Error($"Failed to build PickGameBoardInfoModel. PickGameBoardInfoDto is not valid.");
				return PickGameBoardInfoModel.Empty;
			}
		}

		/// <summary>
		/// Builds board summaries in array order, carrying the model built for the previous board.
		/// A board counts as first in its cycle when the previous board's BoardReward has a
		/// milestone coin amount above 0.0, and only then is that reward passed on. isCompleted
		/// holds for ids below the position; with position 3, boards 1 and 2 are completed.
		/// </summary>
		private PickGameBoardShortInfoModel[] BuildBoardsShortInfoModelsList(
			PickGameBoardShortInfoDto[] boards,
			BundleModel[] bundles,
			int currentBoarPosition)
		{
			var result = new List<PickGameBoardShortInfoModel>();
			var lastBoardId = boards.Max(i => i.id);
			var boardPrevious = PickGameBoardShortInfoModel.Empty;
			foreach (var board in boards)
			{
				// A null finalBundleId skips the search, and an unmatched id also yields
				// BundleModel.Empty.
				var bundle = board.finalBundleId == null ? BundleModel.Empty : bundles.XFirstOrDefault(b => b.Id == board.finalBundleId, BundleModel.Empty);
				
				// The null-conditional and ?? turn a missing previous reward into
				// BundleModel.Empty before the milestone check.
				bool isFirstBoardInCycle = GetMilestoneRewardCoinsAmount(new []{boardPrevious?.BoardReward ?? BundleModel.Empty}) > 0.0;
				
				var reward = isFirstBoardInCycle ? boardPrevious?.BoardReward : BundleModel.Empty;
				
				var isCompleted = board.id < currentBoarPosition;
				
				bool isLastBoard = board.id == lastBoardId;
				
				var boardShortInfo = BuildPickGameItemFullInfoModel(
					board,
					bundle,
					isFirstBoardInCycle,
					reward, 
					isCompleted,
					isLastBoard
					);
				result.Add(boardShortInfo);
				boardPrevious = boardShortInfo;
			}
			return result.ToArray();
		}

		private PickGameBoardShortInfoModel BuildPickGameItemFullInfoModel(PickGameBoardShortInfoDto item,
			BundleModel bundle,
			bool isFirstBoardInCycle,
			BundleModel previousCycleReward,
			bool isCompleted,
			bool isLastBoard)
		{
			return new PickGameBoardShortInfoModel(item.id, bundle, isFirstBoardInCycle, previousCycleReward, isCompleted, isLastBoard);
		}

		/// <summary>
		/// Reads the amount from the first bundle's sku unit with id "0". First and the
		/// SkuDataAmountModel cast throw when no such unit exists or its Data has another type, so
		/// they run only after ValidateBundlesDataCoins returns true.
		/// </summary>
		private double GetCoinsAmount(BundleModel[] bundles)
		{
			if (PickGameDataValidator.ValidateBundlesDataCoins(bundles))
			{
				return ((SkuDataAmountModel)bundles.First().AllSkuUnits.First(x => x.SkuId == "0").Data).Amount;
			}
	
			return CoinsDefaultValue;
		}

		/// <summary>
		/// MILESTONES reads the sku "112" amount and NORMAL reads the sku "0" amount; any other
		/// type returns -1, the same value as CoinsDefaultValue.
		/// </summary>
		private double GetCoinsRewardAmount(BundleModel[] bundles, PickGameType type)
		{
			switch (type)
			{
				case PickGameType.MILESTONES:
					return GetMilestoneRewardCoinsAmount(bundles);
				case PickGameType.NORMAL:
					return GetCoinsAmount(bundles);
				default:
					return -1;
			}
		}

		/// <summary>
		/// Same lookup as GetCoinsAmount, but for sku id "112" and with its own validator; its
		/// result also decides isFirstBoardInCycle.
		/// </summary>
		private double GetMilestoneRewardCoinsAmount(BundleModel[] bundles)
		{
			if (PickGameDataValidator.ValidateBundlesDataMilestoneReward(bundles))
			{
				return ((SkuDataAmountModel)bundles.First().AllSkuUnits.First(x => x.SkuId == "112").Data).Amount;
			}
	
			return CoinsDefaultValue;
		}
		
		/// <summary>
		/// Keeps item order; a null bundleId, or one with no matching bundle, gives
		/// BundleModel.Empty.
		/// </summary>
		private PickGameItemInfoModel[] BuildPickGameItemInfoModelsList(ICollection<PickGameItemInfoDto> items, BundleModel[] bundles)
		{
			var itemArray = new List<PickGameItemInfoModel>();
			
			foreach (var item in items)
			{
				var bundle = item.bundleId != null ? bundles.FirstOrDefault(b => b.Id == item.bundleId) ?? BundleModel.Empty : BundleModel.Empty;

				var itemInfo = BuildPickGameItemInfoModel(item, bundle);
		
				itemArray.Add(itemInfo);
			}
			
			return itemArray.ToArray();
		}
		
		private PickGameItemInfoModel BuildPickGameItemInfoModel(PickGameItemInfoDto item, BundleModel bundle)
		{
			var itemType = PickGameStringToEnumConverter.ConvertItemType(item.type);
			
			var blastGameItem = new PickGameItemInfoModel(item.position, itemType, bundle);
			
			return blastGameItem;
		}

		/// <summary>
		/// The item always gets BundleModel.Empty because no bundles are passed in. The scalar
		/// reward comes from GetRewardAmount and the typed list from BuildPickRewardsModel, so
		/// currency amounts appear only in the scalar.
		/// </summary>
		public PickGamePickItemModel BuildPickGamePickItemModel(PickGamePickItemDto pickItemDto)
		{
			if (PickGameDataValidator.ValidatePickItemDto(pickItemDto))
			{
				var bundle = BundleModel.Empty;
				var itemInfo = BuildPickGameItemInfoModel(pickItemDto.item, bundle);

				var extraPickUsed = pickItemDto.extraPickUsed;
				var outcome = PickGameStringToEnumConverter.ConvertOutcome(pickItemDto.outcome);

				var reward = GetRewardAmount(pickItemDto);
				var rewards = BuildPickRewardsModel(pickItemDto.rewardInfoList);

				var pickItem =
					new PickGamePickItemModel(itemInfo, pickItemDto.extraPicksAmount, outcome, extraPickUsed, reward, rewards);

				return pickItem;
			}
			else
			{
				return PickGamePickItemModel.Empty;
			}
		}
		
		/// <summary>
		/// Maps each reward by skuId and keeps list order; a null list throws at Length. Simple ids
		/// keep only their skuId, and unlisted ids become an Unknown model instead of being
		/// dropped.
		/// </summary>
		private PickGameBaseRewardModel[] BuildPickRewardsModel(PickGameBaseRewardDto[] rewardInfoList)
		{
			var rewardsInfoArray = new List<PickGameBaseRewardModel>(rewardInfoList.Length);

			foreach (var rewardInfo in rewardInfoList)
			{
				switch (rewardInfo.skuId)
				{
					case PickGameSkuIdStorage.Jackpot:
						// The as cast yields null for a non-jackpot DTO, and
						// CreateJackpotRewardModel then returns PickGameJackpotRewardModel.Empty.
						var jackpotRewardDto = rewardInfo as PickGameJackpotRewardDto;
						var jackpotReward = CreateJackpotRewardModel(jackpotRewardDto);
						rewardsInfoArray.Add(jackpotReward);
						break;
					case PickGameSkuIdStorage.MiniGame:
						// PickGameRewardsConverter always sets rewardResult on mini game DTOs, and
						// CreateMiniGameRewardModel dereferences it without a check.
						var miniGameRewardDto = rewardInfo as PickGameMiniGameRewardDto;
						var miniGameReward = CreateMiniGameRewardModel(miniGameRewardDto);
						rewardsInfoArray.Add(miniGameReward);
						break;
					case PickGameSkuIdStorage.Coin:
					case PickGameSkuIdStorage.Gem:
					case PickGameSkuIdStorage.ExtraPicks:
					case PickGameSkuIdStorage.SubscriptionPopupShow:
					case PickGameSkuIdStorage.Milestone:
						var baseReward = CreateBaseRewardModel(rewardInfo);
						rewardsInfoArray.Add(baseReward);
						break;
					default:
						rewardsInfoArray.Add(new PickGameBaseRewardModel(PickGameSkuIdStorage.Unknown)); 
						break;
				}
			}

			return rewardsInfoArray.ToArray();
		}

		private PickGameJackpotRewardModel CreateJackpotRewardModel(
			PickGameJackpotRewardDto blastGameBaseRewardDto)
		{
			// The null-conditional passes a missing DTO to the validator as a null result instead
			// of throwing.
			var rewardResult = blastGameBaseRewardDto?.rewardResult;

			if (PickGameDataValidator.ValidateJackpot(rewardResult))
			{
				// A null progressedJackpotIndex becomes -1, and each jackpot maps to an index and
				// amount pair.
				var blastGameJackpotRewardModel = new PickGameJackpotRewardModel(
					blastGameBaseRewardDto.skuId,
					rewardResult.progressedJackpotIndex ?? -1,
					rewardResult.jackpots.Select(j => new PickGameJackpotModel(j.index, j.amount)).ToArray(),
					BuildJackpotWinModel(rewardResult.jackpotWin));

				return blastGameJackpotRewardModel;
			}

			return PickGameJackpotRewardModel.Empty;
		}

		private PickGameJackpotWinModel BuildJackpotWinModel(PickGameJackpotWinDto jackpotWinDto)
		{
			// A missing jackpotWin gives PickGameJackpotWinModel.Empty instead of null.
			if (jackpotWinDto != null)
			{
				return new PickGameJackpotWinModel(jackpotWinDto.rewardAmount, jackpotWinDto.bonusId);
			}

			return PickGameJackpotWinModel.Empty;
		}

		private PickGameMiniGameRewardModel CreateMiniGameRewardModel(PickGameMiniGameRewardDto rewardDto)
		{
			var result = new PickGameMiniGameRewardModel(rewardDto.skuId,
				new MiniGameRewardResultModel(rewardDto.rewardResult.gameId));
			
			return result;
		}

		private PickGameBaseRewardModel CreateBaseRewardModel(PickGameBaseRewardDto rewardDto)
		{
			return new PickGameBaseRewardModel(rewardDto.skuId);
		}
		
		/// <summary>
		/// Coins are checked before gems, so a pick holding both reports the coin amount. First
		/// takes the earliest matching entry, and -1 is returned when neither is present.
		/// </summary>
		private double GetRewardAmount(PickGamePickItemDto pickItemDto)
		{
			if (PickGameDataValidator.ValidateCoinsRewards(pickItemDto))
			{
				var reward = pickItemDto.rewardInfoList.First(x => x.skuId == PickGameSkuIdStorage.Coin) as PickGameCurrencyRewardDto;
				return reward.skuData.amount;
			}

			if (PickGameDataValidator.ValidateGemsRewards(pickItemDto))
			{
				var reward = pickItemDto.rewardInfoList.First(x => x.skuId == PickGameSkuIdStorage.Gem) as PickGameCurrencyRewardDto;
				return reward.skuData.amount;
			}

			return CoinsDefaultValue;
		}
		
		public PickGameProgressInfoModel BuildPickGameProgressInfoModel(PickGameProgressInfoDto progressInfo, AchievementsInfoModel achievementsInfoModel, PickGameType type)
		{
			if (PickGameDataValidator.ValidateProgressInfoDto(progressInfo))
			{
				// The finish time is fixed when the model is built; a timeToFinishSec of 3600
				// means one hour after this call, in UTC.
				var finishedAt = DateTime.UtcNow + TimeSpan.FromSeconds(progressInfo.timeToFinishSec);
				return new PickGameProgressInfoModel(
					type,
					progressInfo.blastGameId,
					progressInfo.assetId,
					progressInfo.extraPicksAmount,
					finishedAt,
					achievementsInfoModel.UniqueId,
					PickGameStringToEnumConverter.ConvertProgressStatus(progressInfo.status),
					GetProgressFromAchievement(achievementsInfoModel));
			}

			return PickGameProgressInfoModel.Empty;
		}

		public PickGameExtraPicksAddedMessageModel BuildPickGameExtraPicksAddedMessageModel(ExtraPicksAddedMessage picksAddedMessage)
		{
			if (PickGameDataValidator.ValidateExtraPicksAddedMessage(picksAddedMessage))
			{
				return new PickGameExtraPicksAddedMessageModel(PickGameStringToEnumConverter.ConvertGameType(picksAddedMessage.gameType), picksAddedMessage.currentAmount);
			}

			return PickGameExtraPicksAddedMessageModel.Empty;
		}

		private float GetProgressFromAchievement(AchievementsInfoModel achievementsInfoModel)
		{
			// A NaN quotient is reported as 0 progress.
			var uncovered = (float)(achievementsInfoModel.Progress / achievementsInfoModel.Target);
			return float.IsNaN(uncovered) ? 0 : uncovered;
		}

		public PickGameProgressMessageModel BuildPickGameProgressMessageModel(PickGameProgressMessage message)
		{
			// Validation must pass before userState and goal are dereferenced below.
			if (!PickGameDataValidator.ValidateProgressMessage(message))
				return PickGameProgressMessageModel.Empty;

			return new PickGameProgressMessageModel(
				message.userState.progress,
				message.goal.target,
				message.laneId);
		}

		/// <summary>
		/// Overload for callers without achievement data; AchievementsInfoModel.Empty supplies the
		/// unique id and the progress ratio.
		/// </summary>
		public PickGameProgressInfoModel BuildPickGameProgressInfoModel(PickGameProgressInfoDto progressInfo, PickGameType type)
		{
			return BuildPickGameProgressInfoModel(progressInfo, AchievementsInfoModel.Empty, type);
		}
	}
}
