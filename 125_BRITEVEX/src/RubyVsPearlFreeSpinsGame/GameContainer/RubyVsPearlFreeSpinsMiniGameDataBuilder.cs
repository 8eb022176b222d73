/*
 * Turns bonus game API preview and play responses into start and click models for the Ruby vs
 * Pearl free-spins mini game. BuildStartDto must run first: it reads the seed and position from
 * the preview info and stores base free-spin and zone counts, which are the totals minus the
 * amounts already won. BuildClickDto then adds each play's won amounts to those bases and scales
 * coin rewards by the stored seed. Both parse the response info JSON into anonymous shapes, sum
 * completed combination rewards by type, decode the wild-reel bitmask and build per-item results
 * for item ids 1 to 25.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Common.Contracts;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.RubyVsPearlFreeSpinsGame.GameContainer.Data;

namespace BRITEVEX.RubyVsPearlFreeSpinsGame.GameContainer
{
	public class RubyVsPearlFreeSpinsMiniGameDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, RubyVsPearlFreeSpinsMiniGameStartModel, RubyVsPearlFreeSpinsMiniGameClickModel>
	{
		private readonly global::BonusGame.Api.Model.Dto.BonusGameData _bonusGameData;

		/// <summary>
		/// Read from the preview info; multiplies every coin reward, per-item amount and wheel
		/// value, and stays 0 until BuildStartDto runs.
		/// </summary>
		private double _seed;

		/// <summary>
		/// Free spins present before any win in the preview; e.g. preview freeSpins 8 with 3 won
		/// gives base 5, and a click that wins 4 reports 9.
		/// </summary>
		private int _initialFsAmount;

		/// <summary>
		/// Zone base computed the same way as the free-spin base; click builds add their won zones
		/// to it.
		/// </summary>
		private int _initialReelArraysAmount;

		/// <summary>
		/// -1 until a start build; GetWheelWedgeId compares each new position with it to detect a
		/// repeated selection.
		/// </summary>
		private int _previousSelection = -1;

		public RubyVsPearlFreeSpinsMiniGameDataBuilder(global::BonusGame.Api.Model.Dto.BonusGameData bonusGameData)
		{
			_bonusGameData = bonusGameData;
		}

		public RubyVsPearlFreeSpinsMiniGameStartModel BuildStartDto(BonusGameApiPreviewDto response)
		{
			// The values here only fix the property types for DeserializeAnonymousType.
			var definition = new
			{
				seed = 0.0,
				position = 0,
				roundId = 0,
				simpleValues = new
				{
					freeSpins = 0,
					zones = 0,
					socialCoins = 0.0,
					wildReels = 0
				}
			};
			var anonymouslyTypedInfo = JsonConvert.DeserializeAnonymousType(response.info.ToString(), definition);
			_previousSelection = anonymouslyTypedInfo.position;
			_seed = anonymouslyTypedInfo.seed;
			// Completed COINS_MULTIPLIER rewards are summed and then scaled; e.g. multipliers 2
			// and 3 with seed 50 give 250.
			double socialCoinsWinAmount = GetWinAmountByType(response.combinations, "COINS_MULTIPLIER") * _seed;
			int initialFsWinAmount = (int)GetWinAmountByType(response.combinations, "freeSpins");
			int initialReelArraysWinAmount = (int)GetWinAmountByType(response.combinations, "zones");
			// Subtracting the zones already won leaves the base; zones 4 with 1 won gives base 3,
			// and the start data below rebuilds 4 fields from base plus win.
			_initialReelArraysAmount = anonymouslyTypedInfo.simpleValues.zones - initialReelArraysWinAmount;
			_initialFsAmount = anonymouslyTypedInfo.simpleValues.freeSpins - initialFsWinAmount;
			// The cast to byte keeps only the low eight bits for the bitmask decode.
			int[] wildReelsPositions = GetWildReelsPositions((byte)anonymouslyTypedInfo.simpleValues.wildReels);
			BonusGameWinDataDto winData = new BonusGameWinDataDto(_bonusGameData, socialCoinsWinAmount);
			// At start no slide is active (-1) and the wheel sector is 0, items come from all
			// preview items rather than selected ones, the bet value is the seed, and the default
			// per-item coin amount is twice the seed.
			RubyVsPearlMiniGameData miniGameData = new RubyVsPearlMiniGameData(BuildFreeSpinsRewardDataDto(_initialFsAmount + initialFsWinAmount, CreateGameFieldsDataFromZonesCount(_initialReelArraysAmount + initialReelArraysWinAmount), socialCoinsWinAmount, anonymouslyTypedInfo.simpleValues.zones, anonymouslyTypedInfo.simpleValues.wildReels, anonymouslyTypedInfo.seed), winData, socialCoinsWinAmount, anonymouslyTypedInfo.position, wildReelsPositions, -1, GetItemsCombinationInfo(response.combinations, response.items), RoundSocialCoins(anonymouslyTypedInfo.simpleValues.socialCoins), 0, _seed * 2.0);
			// A non-zero roundId marks the preview as Recovery instead of Normal.
			var state = (anonymouslyTypedInfo.roundId == 0) ? BRITEVEX.MinigameCore.Dto.MiniGameStartState.Normal : BRITEVEX.MinigameCore.Dto.MiniGameStartState.Recovery;
			return new RubyVsPearlFreeSpinsMiniGameStartModel(state, miniGameData, GetInactiveSlides(response.combinations), BuildWheelSocialCoinsValues());
		}

		private double RoundSocialCoins(double socialCoins)
		{
			// Rounds to three decimals before scaling: 1.23456 with seed 10 becomes 1.235, then
			// 12.35.
			return Math.Round(socialCoins * 1000.0) / 1000.0 * _seed;
		}

		private int[] GetWildReelsPositions(byte wildReels)
		{
			// BitArray puts the least significant bit at index 0; the first five bits are copied
			// and reversed so reel 0 holds bit 4. E.g. 3 (00011) gives bits 1,1,0,0,0 and then
			// positions 0,0,0,1,1; bits 5 to 7 are dropped.
			int[] bits = (from bit in new BitArray(new byte[1] { wildReels }).Cast<bool>()
				select bit ? 1 : 0).ToArray();
			int[] wildReelsPositions = new int[5];
			Array.ConstrainedCopy(bits, 0, wildReelsPositions, 0, 5);
			Array.Reverse(wildReelsPositions);
			return wildReelsPositions;
		}

		private List<int> GetInactiveSlides(CombinationDto[] responseCombinations)
		{
			List<int> inactiveSlides = new List<int>();
			foreach (CombinationDto combinationDto in responseCombinations)
			{
				// A combination marks its slide inactive once complete, if its first feature id is
				// a key of ItemsToSlideIdMap; that feature id is what gets recorded.
				if (combinationDto.complete && RubyVsPearlFreeSpinsMiniGameConstants.ItemsToSlideIdMap.ContainsKey(combinationDto.features.First().id))
				{
					inactiveSlides.Add(combinationDto.features.First().id);
				}
			}
			return inactiveSlides;
		}

		private Dictionary<int, double> BuildWheelSocialCoinsValues()
		{
			Dictionary<int, double> wheelSocialCoinsValues = new Dictionary<int, double>();
			foreach (KeyValuePair<int, int> item in RubyVsPearlFreeSpinsMiniGameConstants.SocialCoinsWheelSectorToMultiplierIdMap)
			{
				// Each sector's value is the seed divided by its mapped value, floored; with _seed
				// a double this is floating-point division, so seed 100 and value 3 give 33.
				wheelSocialCoinsValues.Add(item.Key, Math.Floor(_seed / item.Value));
			}
			return wheelSocialCoinsValues;
		}

		public RubyVsPearlFreeSpinsMiniGameClickModel BuildClickDto(BonusGameApiPlayDto response, RubyVsPearlFreeSpinsMiniGameStartModel startDto)
		{
			var definition = new
			{
				position = 0,
				simpleValues = new
				{
					socialCoins = 0.0,
					zones = 0,
					wildReels = 0
				}
			};
			var anonymouslyTypedInfo = JsonConvert.DeserializeAnonymousType(response.info.ToString(), definition);
			// Click totals are the stored bases from the start build plus the completed amounts in
			// this play response.
			int amount = (int)GetWinAmountByType(response.combinations, "freeSpins") + _initialFsAmount;
			int gameFieldsAmount = (int)GetWinAmountByType(response.combinations, "zones") + _initialReelArraysAmount;
			double socialCoinsWinAmount = GetWinAmountByType(response.combinations, "COINS_MULTIPLIER") * _seed;
			BRITEVEX.MinigameCore.Dto.MiniGameClickState state = (response.gameOver ? BRITEVEX.MinigameCore.Dto.MiniGameClickState.Completed : BRITEVEX.MinigameCore.Dto.MiniGameClickState.Normal);
			int[] wildReelsPositions = GetWildReelsPositions((byte)anonymouslyTypedInfo.simpleValues.wildReels);
			int activeSlide = GetActiveSlide(response.selectedItems);
			// This must run before _previousSelection is overwritten on the next line, because it
			// compares the new position with the previous one.
			int wheelWedgeId = GetWheelWedgeId(response.selectedItems, anonymouslyTypedInfo.position, activeSlide);
			_previousSelection = anonymouslyTypedInfo.position;
			BonusGameWinDataDto winData = new BonusGameWinDataDto(_bonusGameData, socialCoinsWinAmount);
			// Unlike the start build, the bet value is 0.0, items come from the selected items,
			// and the slide and wedge are the ones just resolved.
			RubyVsPearlMiniGameData miniGameData = new RubyVsPearlMiniGameData(BuildFreeSpinsRewardDataDto(amount, CreateGameFieldsDataFromZonesCount(gameFieldsAmount), socialCoinsWinAmount, anonymouslyTypedInfo.simpleValues.zones, anonymouslyTypedInfo.simpleValues.wildReels, 0.0), winData, socialCoinsWinAmount, anonymouslyTypedInfo.position, wildReelsPositions, activeSlide, GetItemsCombinationInfo(response.combinations, response.selectedItems), RoundSocialCoins(anonymouslyTypedInfo.simpleValues.socialCoins), wheelWedgeId, _seed * 2.0);
			return new RubyVsPearlFreeSpinsMiniGameClickModel(state, miniGameData);
		}

		private static int[] CreateGameFieldsDataFromZonesCount(int reelArraysCount)
		{
			// Field ids run from 0 to count - 1, so 3 gives 0, 1, 2; a negative count makes the
			// array allocation throw.
			int[] gameFields = new int[reelArraysCount];
			for (int i = 0; i < reelArraysCount; i++)
			{
				gameFields[i] = i;
			}
			return gameFields;
		}

		private List<ItemCombinationInfoDto> GetItemsCombinationInfo(CombinationDto[] combinations, ItemDto[] selectedItems)
		{
			List<ItemCombinationInfoDto> itemsCombinationInfo = new List<ItemCombinationInfoDto>();
			foreach (ItemDto itemDto in selectedItems)
			{
				var definition = new
				{
					selected = false,
					feature = -1
				};
				var info = JsonConvert.DeserializeAnonymousType(itemDto.info.ToString(), definition);
				// Only item ids 1 to 25 become entries; others, such as id 0 that GetWheelWedgeId
				// reads for the wheel, are skipped.
				if (itemDto.itemId >= 1 && itemDto.itemId <= 25)
				{
					// Combinations are matched to an item through the feature id in the item's
					// info, not through its item id.
					CombinationDto[] combinationsForCurrentItem = combinations.Where((CombinationDto x) => x.features.First().id == info.feature).ToArray();
					string itemWinType = ResolveItemWinType(combinationsForCurrentItem);
					double coinsWinAmount = GetCoinsWinAmount(combinationsForCurrentItem);
					itemsCombinationInfo.Add(new ItemCombinationInfoDto
					{
						ItemId = itemDto.itemId,
						WinType = itemWinType,
						IsSelected = info.selected,
						IsFirstWinCompleted = combinationsForCurrentItem.Any((CombinationDto x) => x.complete),
						WinCount = combinationsForCurrentItem.Count((CombinationDto x) => x.complete),
						CoinsWinAmount = coinsWinAmount
					});
				}
			}
			return itemsCombinationInfo;
		}

		private double GetCoinsWinAmount(CombinationDto[] combinationsForCurrentItem)
		{
			double coinsMultiplier;
			// Any non-coin reward gives a fixed multiplier of 2, matching the default item amount
			// of twice the seed; all-coin items with a completed combination use the last
			// completed value, otherwise the first value. E.g. seed 50 and last completed
			// multiplier 4 give 200. An item needs at least one combination, since with none
			// First() throws.
			if (combinationsForCurrentItem.Any((CombinationDto x) => x.rewards.First().type != "COINS_MULTIPLIER"))
			{
				coinsMultiplier = 2.0;
			}
			else if (combinationsForCurrentItem.All((CombinationDto x) => x.rewards.First().type == "COINS_MULTIPLIER") && combinationsForCurrentItem.Any((CombinationDto x) => x.complete))
			{
				coinsMultiplier = combinationsForCurrentItem.Last((CombinationDto x) => x.complete).rewards.First().value;
			}
			else
			{
				coinsMultiplier = combinationsForCurrentItem.All((CombinationDto x) => !x.complete) ? combinationsForCurrentItem.First().rewards.First().value : combinationsForCurrentItem.Last().rewards.First().value;
			}
			return coinsMultiplier * _seed;
		}

		private static string ResolveItemWinType(IReadOnlyList<CombinationDto> combinationsForCurrentItem)
		{
			string result = string.Empty;
			// TakeWhile counts only the leading run of fully matched combinations; more than one
			// (e.g. flags all, all, partial gives 2) makes the item COINS_MULTIPLIER. Otherwise
			// the last completed combination's reward type wins, and the result stays empty if
			// none is complete.
			if (combinationsForCurrentItem.TakeWhile((CombinationDto x) => x.features.All((FeaturesDto y) => y.matched)).ToArray().Length > 1)
			{
				result = "COINS_MULTIPLIER";
			}
			else
			{
				foreach (CombinationDto item in combinationsForCurrentItem)
				{
					if (item.complete)
					{
						result = ResolveItemCombinationReward(item.rewards.First());
					}
				}
			}
			return result;
		}

		private static string ResolveItemCombinationReward(RewardDto rewardDto)
		{
			// VALUE_MODIFIER rewards carry their real type in info.rewardType; any other type is
			// returned as it is.
			return (!(rewardDto.type == "VALUE_MODIFIER")) ? rewardDto.type : JsonConvert.DeserializeAnonymousType(rewardDto.info.ToString(), new
			{
				rewardType = string.Empty
			}).rewardType;
		}

		private BonusFreeSpinsRewardDataDto BuildFreeSpinsRewardDataDto(int fsCount, int[] gameFields, double initialFsWinAmount, int fsModeId, int wildReels, double betValue)
		{
			// Packs zones and the wild-reel mask into one number; zones 2 with wildReels 5 gives 2
			// * 16 + 5 = 37.
			int multiplier = fsModeId * 16 + wildReels;
			return new BonusFreeSpinsRewardDataDto(_bonusGameData, fsCount, multiplier, gameFields, initialFsWinAmount, betValue, BonusFreeSpinsRewardDataTypes.AddFreeSpins, 0.0, null, 0.0, 1);
		}

		private double GetWinAmountByType(CombinationDto[] responseCombinations, string type)
		{
			double winAmount = 0.0;
			foreach (CombinationDto combinationDto in responseCombinations)
			{
				// Types are compared after ResolveItemCombinationReward, so a VALUE_MODIFIER whose
				// rewardType is "zones" counts toward "zones"; with no match the sum stays 0.
				if (ResolveItemCombinationReward(combinationDto.rewards.First()) == type && combinationDto.complete)
				{
					winAmount += combinationDto.rewards.First().value;
				}
			}
			return winAmount;
		}

		private static int GetActiveSlide(ItemDto[] selectedItems)
		{
			int result = -1;
			foreach (ItemDto itemDto in selectedItems)
			{
				// A slide id counts only when more than five items are selected; the last such
				// item wins, else -1.
				if (RubyVsPearlFreeSpinsMiniGameConstants.ItemsToSlideIdMap.ContainsKey(itemDto.itemId) && selectedItems.Length > 5)
				{
					result = itemDto.itemId;
				}
			}
			return result;
		}

		private int GetWheelWedgeId(ItemDto[] selectedItems, int currentItem, int activeSlideId)
		{
			int wedgeItemId;
			// A repeated position with no active slide takes the wedge item from item 0's info:
			// its feature when selected, else 0. Otherwise the active slide is used if it is among
			// the selected items, else the current position.
			if (currentItem == _previousSelection && activeSlideId == -1)
			{
				var definition = new
				{
					selected = false,
					feature = 0
				};
				// Requires an item with id 0 among the selected items, or First() throws.
				var financeInfo = JsonConvert.DeserializeAnonymousType(selectedItems.First((ItemDto x) => x.itemId == 0).info.ToString(), definition);
				wedgeItemId = (financeInfo.selected ? financeInfo.feature : 0);
			}
			else
			{
				wedgeItemId = (selectedItems.Any((ItemDto x) => x.itemId == activeSlideId) ? activeSlideId : currentItem);
			}
			// Ids missing from ItemsToWedgeIdMap give wedge 0.
			if (!RubyVsPearlFreeSpinsMiniGameConstants.ItemsToWedgeIdMap.ContainsKey(wedgeItemId))
			{
				return 0;
			}
			return RubyVsPearlFreeSpinsMiniGameConstants.ItemsToWedgeIdMap[wedgeItemId];
		}
	}
}
