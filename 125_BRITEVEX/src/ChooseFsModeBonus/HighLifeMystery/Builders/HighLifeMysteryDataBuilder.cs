/*
 * Converts bonus game API responses into HighLifeMystery start and click models. For the preview,
 * each item's JSON info is read into a GameItem. Every item with a non-negative feature id is
 * matched to the combination with that id, which gives its free spin amount and multipliers. For a
 * play response, the picked item's id and the first complete combination supply the free spin
 * reward and the multipliers. JSON is read with Newtonsoft through anonymous-type templates whose
 * values act as fallbacks.
 */
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models;
using BRITEVEX.ChooseFsModeBonus.HighLifeMystery.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using static BRITEVEX.ChooseFsModeBonus.HighLifeMystery.HighLifeMysterySuperFSChooseConstants;

namespace BRITEVEX.ChooseFsModeBonus.HighLifeMystery.Builders
{
	public class HighLifeMysteryDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto,
		ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>
	{
		/// <summary>
		/// Passed into the BonusFreeSpinsRewardDataDto that the click model carries.
		/// </summary>
		private readonly BonusGameData _bonusGameData;

		public HighLifeMysteryDataBuilder(BonusGameData bonusGameData)
		{
			_bonusGameData = bonusGameData;
		}

		public ChooseFsModeBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
		{
			var items = ExtractItems(response.items);
			var itemsCombinations = GetItemsCombinations(response, items);
			var model = new HighLifeMysterySuperFsStartModel(
				MiniGameStartState.New,
				itemsCombinations);

			return model;
		}

		private IEnumerable<GameItem> ExtractItems(ItemDto[] itemDtos)
		{
			// Select is lazy, so items are parsed only when GetItemsCombinations enumerates them.
			return itemDtos.Select(Build);
		}

		public GameItem Build(ItemDto itemDto)
		{
			// Defaults for any key the item info lacks; an item without "feature" gets -1 and is
			// left out of the preview.
			var settings = new
			{
				active = true,
				feature = -1,
				selected = false
			};

			// The casts to nullable types give null for absent keys, and ?? then keeps the
			// default.
			var json = JObject.Parse(itemDto.info.ToString());
			settings = new
			{
				active = (bool?)json["active"] ?? settings.active,
				feature = (int?)json["feature"] ?? settings.feature,
				selected = (bool?)json["selected"] ?? settings.selected
			};
			var info = new GameItemInfo(settings.active, settings.feature, settings.selected);

			var item = new GameItem(itemDto.itemId, info);

			return item;
		}

		private List<PreviewItemCombination> GetItemsCombinations(BonusGameApiPreviewDto response, IEnumerable<GameItem> items)
		{
			var itemCombinations = new List<PreviewItemCombination>();

			foreach (var item in items)
			{
				// A feature id below zero marks an item that has no combination.
				if (item.Info.FeatureId >= 0)
				{
					// Takes the first combination whose combinationId equals the item's feature
					// id.
					var combination =
						response.combinations.Where(c => c.combinationId == item.Info.FeatureId)
							.FirstOrDefault();

					var fsAmount = GetFSAmountFromReward(combination);
					var multipliers = GetCombinationMultipliers(combination);
					itemCombinations.Add(new PreviewItemCombination(item.Id, fsAmount, multipliers));
				}
			}


			return itemCombinations;
		}

		private int[] GetCombinationMultipliers(CombinationDto combination)
		{
			// If the combination info has no multipliers array, the deserialized value is null and
			// the fallback {1,2,3} is returned instead.
			var settings = new { combinationId = -1, multipliers = new [] {1,2,3}}; 
				var table = JsonConvert.DeserializeAnonymousType(combination.info.ToString(), settings);

			return table.multipliers ?? settings.multipliers;
		}

		private double GetFSAmountFromReward(CombinationDto combination)
		{
			// Reads amount from the first reward of type GOODS; a missing amount key deserializes
			// to 0.
			var rewardInfo =
				combination.rewards.Where(r => r.type == GoodsReward).FirstOrDefault().info
					.ToString();

			var singleValueSetting = new
			{
				amount = 0.0d
			};
			var table = JsonConvert.DeserializeAnonymousType(rewardInfo, singleValueSetting);

			return table.amount;
		}

		public ChooseFsModeBonusClickModel BuildClickDto(BonusGameApiPlayDto response,
			ChooseFsModeBonusStartModel startDto)
		{
			// The first selected item's itemId is used directly as the slot index that the action
			// builder compares against 0..4.
			var selectedItemIndex = response.selectedItems.First().itemId;
			BonusFreeSpinsRewardDataDto freeSpinsRewardDataDto = null;
			// If no combination is complete, the model keeps this single multiplier 0 and a null
			// reward.
			int[] multipliers = new int[1];
			foreach (var combination in response.combinations)
			{
				// Only the first complete combination is used; the break stops the loop there.
				if (combination.complete)
				{
					var rewardInfo =
						combination.rewards.Where(r => r.type == GoodsReward).FirstOrDefault()
							.info.ToString();

					var setting = new
					{
						amount = 0.0d,
						fsMode = 0.0d,
						givenFreeSpinsAmount = 0.0d,
						boardsCount = 0,
						completePolicy = string.Empty,
						initWinAmount = 0.0d,
						betValue = 0.0d
					};
					var table = JsonConvert.DeserializeAnonymousType(rewardInfo, setting);

					multipliers = GetCombinationMultipliers(combination);
					
					// The int casts truncate amount and fsMode, so 10.0 becomes 10 and 2.9 becomes
					// 2. The remaining arguments are fixed values, with ReplaceFreeSpins as the
					// reward type.
					freeSpinsRewardDataDto = new BonusFreeSpinsRewardDataDto(_bonusGameData,
						(int)(table.amount),
						(int) table.fsMode,
						null,
						table.initWinAmount,
						table.betValue,
						BonusFreeSpinsRewardDataTypes.ReplaceFreeSpins,
						0d,
						null,
						0d,
						1);
					break;
				}
			}

			// The items count is the number of combinations in the response, not the number of
			// items.
			return new HighLifeMysteryModeBonusClickModel(
				MiniGameClickState.BonusWin,
				freeSpinsRewardDataDto,
				multipliers,
				selectedItemIndex,
				response.combinations.Length);
		}
	}
}
