/*
 * Turns bonus-game server responses into start and click models for a pick game. Each response's
 * combinations and items are cached in fields, each item's info JSON is parsed, and the item's
 * feature id is matched against the combinations to build its win map and any chain of items to
 * highlight. On each click, jackpot amounts are scraped from the response's info text with the
 * injected regex into a shared table that GOODS rewards read. That click response must therefore
 * be parsed before its items are built.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.JackpotPickBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.JackpotPickBonus.BonusGameContainer
{
	/// <summary>
	/// One instance keeps state between calls: the bet from the start response, plus the
	/// combinations, items and jackpot table from the latest response. Each call overwrites what
	/// the previous one left.
	/// </summary>
	public class JackpotPickBonusGameDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>
	{
		/// <summary>
		/// Shared result for items whose feature matches no combination: no wins and nothing to
		/// highlight.
		/// </summary>
		private static readonly JackpotPickBonusItemCombinationInfo EmptyCombinationInfo = new JackpotPickBonusItemCombinationInfo(new Dictionary<string, double>(), new List<JackpotPickBonusItemData>());

		/// <summary>
		/// Maps both reward type strings and GOODS reward ids to win-type names; the keys also
		/// carry the jackpot name after the first underscore, which TryGetJackpotWinAmount reads.
		/// </summary>
		private readonly Dictionary<string, string> _rewardIdToWinTypeMap;

		/// <summary>
		/// Jackpot name to amount, rebuilt from scratch on each click by CheckForJackpotWin.
		/// </summary>
		private readonly Dictionary<string, double> _currentJackpots = new Dictionary<string, double>();

		private readonly Regex _regexJpDataPattern;

		private readonly BonusGameData _bonusGameData;

		private CombinationDto[] _combinations;

		private ItemDto[] _selectedItems;

		/// <summary>
		/// Taken from the start response's seed field and used as the base for COINS_MULTIPLIER
		/// rewards.
		/// </summary>
		private double _currentBet;

		public JackpotPickBonusGameDataBuilder(string regexPattern, Dictionary<string, string> rewardIdToWinTypeMap, BonusGameData bonusGameData)
		{
			_rewardIdToWinTypeMap = rewardIdToWinTypeMap;
			_bonusGameData = bonusGameData;
			_regexJpDataPattern = new Regex(regexPattern);
		}

		public JackpotPickBonusGameStartModel BuildStartDto(BonusGameApiPreviewDto response)
		{
			// Combinations and items are stored before BuildItemsData runs, because
			// GetItemCombinationInfo and GetChainWinItems read these fields rather than
			// parameters.
			_combinations = response.combinations;
			_selectedItems = response.items;
			// Only seed is used here. No jackpot parse happens on start, so a GOODS reward here
			// reads the table left by the last click, or gets 0 before any click.
			_currentBet = JsonConvert.DeserializeAnonymousType(response.info.ToString(), new { seed = 0.0, jackpotPicksAmount = 0, picksLeft = 0 }).seed;
			// Default isLastPick is false, so only selected items are built; activity flags still
			// cover every item in response order.
			return new JackpotPickBonusGameStartModel(MiniGameStartState.BonusGamePickAvailable, BuildItemsData(_selectedItems), GetItemsActivityStates(_selectedItems), GetPicksLeftCount(response.info));
		}

		public JackpotPickBonusGameClickModel BuildClickDto(BonusGameApiPlayDto response, JackpotPickBonusGameStartModel startDto)
		{
			_combinations = response.combinations;
			_selectedItems = response.selectedItems;
			int picksLeft = GetPicksLeftCount(response.info);
			// Must run before BuildItemsData so GOODS rewards find this response's jackpot
			// amounts.
			CheckForJackpotWin(response.info.ToString());
			MiniGameClickState state = ((!response.gameOver) ? MiniGameClickState.BonusGamePickEvent : MiniGameClickState.BonusGameEnd);
			// On game over unselected items are returned too; otherwise only selected ones.
			IReadOnlyList<JackpotPickBonusItemData> items = BuildItemsData(_selectedItems, response.gameOver);
			double totalWin = GetTotalWin(response.info);
			return new JackpotPickBonusGameClickModel(state, items, response.gameOver, picksLeft, new BonusGameWinDataDto(_bonusGameData, totalWin));
		}

		private double GetTotalWin(object responseInfo)
		{
			return JsonConvert.DeserializeAnonymousType(responseInfo.ToString(), new { totalWin = 0.0 }).totalWin;
		}

		private IReadOnlyList<JackpotPickBonusItemData> BuildItemsData(IReadOnlyList<ItemDto> items, bool isLastPick = false)
		{
			List<JackpotPickBonusItemData> itemsData = new List<JackpotPickBonusItemData>();
			foreach (ItemDto item in items)
			{
				// Each item's info is a JSON object; only selected and feature are used here.
				var itemInfo = JsonConvert.DeserializeAnonymousType(item.info.ToString(), new { active = true, feature = 0, selected = false, reactivate = 0 });
				bool selected = itemInfo.selected;
				// Unselected items are skipped except on the final pick.
				if (!selected && !isLastPick)
				{
					continue;
				}
				JackpotPickBonusItemCombinationInfo itemCombinationInfo = GetItemCombinationInfo(itemInfo.feature);
				itemsData.Add(new JackpotPickBonusItemData(item.itemId, itemInfo.selected, itemCombinationInfo));
			}
			return itemsData;
		}

		private JackpotPickBonusItemCombinationInfo GetItemCombinationInfo(int feature)
		{
			// Every combination listing the feature id overwrites result, so the last matching one
			// wins; with no match the shared empty info is returned.
			JackpotPickBonusItemCombinationInfo result = EmptyCombinationInfo;
			foreach (CombinationDto combination in _combinations)
			{
				foreach (FeaturesDto itemFeature in combination.features)
				{
					if (itemFeature.id == feature)
					{
						Dictionary<string, double> winInfo = GetWinInfo(combination.rewards);
						List<JackpotPickBonusItemData> itemsDataToHighlight = new List<JackpotPickBonusItemData>();
						// A CHAIN win type adds the chain's items for highlighting, with the chain
						// ids read from the combination's last reward.
						if (winInfo.Keys.Contains("CHAIN"))
						{
							itemsDataToHighlight = GetChainWinItems(combination.rewards.Last()).ToList();
						}
						result = new JackpotPickBonusItemCombinationInfo(winInfo, itemsDataToHighlight);
					}
				}
			}
			return result;
		}

		private Dictionary<string, double> GetWinInfo(RewardDto[] combinationDtoRewards)
		{
			// One entry per reward keyed by win type; two rewards resolving to the same win type
			// make Add throw.
			Dictionary<string, double> result = new Dictionary<string, double>();
			foreach (RewardDto reward in combinationDtoRewards)
			{
				string key = ResolveRewardWinType(reward);
				double value = GetItemWinValue(reward, key);
				result.Add(key, value);
			}
			return result;
		}

		private string ResolveRewardWinType(RewardDto reward)
		{
			string result;
			// Non-GOODS rewards are keyed by their type string, GOODS rewards by the rewardId in
			// their info JSON, e.g. samuraihonor_samurai2 gives MAJOR_JACKPOT. A key absent from
			// the map makes the indexer throw.
			if (reward.type != "GOODS")
			{
				result = _rewardIdToWinTypeMap[reward.type];
			}
			else
			{
				var jDto = JsonConvert.DeserializeAnonymousType(reward.info.ToString(), new { rewardId = string.Empty, baseWin = 0.0, winnerEvent = 450, segmentId = string.Empty });
				result = _rewardIdToWinTypeMap[jDto.rewardId];
			}
			return result;
		}

		private double GetItemWinValue(RewardDto reward, string key)
		{
			double result = 0.0;
			// CHAIN and unlisted reward types score 0. Example: a bet of 2 and a COINS_MULTIPLIER
			// value of 5 give 10.
			if (reward.type != "CHAIN")
			{
				switch (reward.type)
				{
				case "COINS_MULTIPLIER":
					result = _currentBet * (double)reward.value;
					break;
				case "GOODS":
					// GOODS rewards take their amount from the jackpot table parsed on this click.
					result = TryGetJackpotWinAmount(key);
					break;
				}
			}
			return result;
		}

		private double TryGetJackpotWinAmount(string key)
		{
			double jpAmount = 0.0;
			// Several reward ids can share one win type, e.g. samuraihonor_samurai2 and
			// samuraihonorSQ_samuraiSQ2 both give MAJOR_JACKPOT. Each is tried in turn, and the
			// first whose jackpot name is in the table wins.
			foreach (KeyValuePair<string, string> rewardJpFeatureIdPair in _rewardIdToWinTypeMap)
			{
				if (key != rewardJpFeatureIdPair.Value)
				{
					continue;
				}
				// Takes the text after the first underscore, e.g. samuraihonor_samurai2 gives
				// samurai2, the same name the regex captures.
				string jpFeatureId = rewardJpFeatureIdPair.Key.Split('_')[1];
				if (_currentJackpots.ContainsKey(jpFeatureId))
				{
					jpAmount = _currentJackpots[jpFeatureId];
					break;
				}
			}
			// Stays 0 when no matching id has a parsed jackpot.
			return jpAmount;
		}

		private bool[] GetItemsActivityStates(IReadOnlyList<ItemDto> responseItems)
		{
			// One flag per response item, in the same order, selected or not.
			var itemsInfo = new bool[responseItems.Count];
			for (int i = 0; i < responseItems.Count; i++)
			{
				var info = JsonConvert.DeserializeAnonymousType(responseItems[i].info.ToString(), new { active = true, feature = 0, selected = false, reactivate = 0 });
				itemsInfo[i] = info.active;
			}
			return itemsInfo;
		}

		private int GetPicksLeftCount(object responseInfo)
		{
			return JsonConvert.DeserializeAnonymousType(responseInfo.ToString(), new { picksLeft = 0 }).picksLeft;
		}

		private void CheckForJackpotWin(string data)
		{
			// Cleared first so amounts from an earlier response never carry over.
			_currentJackpots.Clear();
			MatchCollection matches = _regexJpDataPattern.Matches(data);
			foreach (Match match in matches)
			{
				// Group 1 is the jackpot name and group 2 its amount; e.g. "samurai2": 1500.5 in
				// the info text stores samurai2 = 1500.5. An unparsable amount is stored as 0, and
				// a repeated name makes Add throw.
				double.TryParse(match.Groups[2].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var res);
				_currentJackpots.Add(match.Groups[1].Value, res);
			}
		}

		private List<JackpotPickBonusItemData> GetChainWinItems(RewardDto combinationDtoReward)
		{
			IEnumerable<JackpotPickBonusItemData> chainItemsData = new List<JackpotPickBonusItemData>();
			int[] chainItems = JsonConvert.DeserializeAnonymousType(combinationDtoReward.info.ToString(), new { chainItems = new int[0] }).chainItems;
			List<ItemDto> chainItemsDto = new List<ItemDto>();
			if (chainItems.Length != 0)
			{
				int[] array = chainItems;
				// Only ids found among the current response items are kept, in chain order.
				foreach (int childId in array)
				{
					if (_selectedItems.Any((ItemDto x) => x.itemId == childId))
					{
						chainItemsDto.Add(_selectedItems.First((ItemDto x) => x.itemId == childId));
					}
				}
				// Built with isLastPick false, so only selected chain items are returned, each
				// again resolving its own combination info.
				chainItemsData = ((chainItemsDto.Count <= 0) ? new List<JackpotPickBonusItemData>() : BuildItemsData(chainItemsDto).ToList());
			}
			return chainItemsData.ToList();
		}
	}
}
