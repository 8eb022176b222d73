/*
 * Turns bonus server responses into models for the free-spin mode choice bonus. BuildStartDto
 * reads one free-spin amount per combination for the preview. BuildClickDto takes the first
 * selected item and the first complete combination's reward to build the free-spin grant, and
 * places the bonus data given at construction inside it.
 */
namespace BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Builders
{
	using System.Collections.Generic;
	using System.Linq;
	using global::BonusGame.Api.Model.Dto;
	using global::BonusGame.Api.Model.Dto.V1;
	using BonusGame.Common;
	using Models;
	using MinigameCore.Contracts;
	using MinigameCore.Dto;
	using Newtonsoft.Json;

	public class ChooseFsModeBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>
	{
		private readonly BonusGameData _bonusGameData;

		public ChooseFsModeBonusDataBuilder(BonusGameData bonusGameData)
		{
			_bonusGameData = bonusGameData;
		}

		public ChooseFsModeBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
		{
			var modes = new List<int>();

			for (var j = 0; j < response.combinations.Length; ++j)
			{
				// Only the first reward of each combination is read, and First throws when a
				// combination has no rewards.
				var reward = JsonConvert.DeserializeAnonymousType(
					response.combinations[j].rewards.First().info.ToString(),
					new {amount = -1});

				modes.Add(reward.amount);
			}

			return new ChooseFsModeBonusStartModel(MiniGameStartState.FirstTime, modes);
		}

		public ChooseFsModeBonusClickModel BuildClickDto(BonusGameApiPlayDto response, ChooseFsModeBonusStartModel startDto)
		{
			// First throws when the response has no selected items.
			var selectedItemIndex = response.selectedItems.First().itemId;
			BonusFreeSpinsRewardDataDto freeSpinRewardData = null;

			foreach (var combination in response.combinations)
			{
				if (combination.complete)
				{
					var reward = JsonConvert.DeserializeAnonymousType(
						combination.rewards[0].info.ToString(),
						new {amount = -1, fsMode = 0d, initWinAmount = 0d, betValue = -1, totalBetValue = 0d});

					freeSpinRewardData = new BonusFreeSpinsRewardDataDto(
							_bonusGameData,
							reward.amount,
							(int) reward.fsMode,
							null,
							reward.initWinAmount,
							reward.betValue,
							BonusFreeSpinsRewardDataTypes.AddFreeSpins,
							0d,
							null,
							reward.totalBetValue);

					break;
				}
			}

			// freeSpinRewardData stays null when no combination is complete. The combination count
			// becomes the item count the action builder loops over.
			return new ChooseFsModeBonusClickModel(
				MiniGameClickState.SecondTime,
				freeSpinRewardData,
				selectedItemIndex,
				response.combinations.Length);
		}
	}
}
