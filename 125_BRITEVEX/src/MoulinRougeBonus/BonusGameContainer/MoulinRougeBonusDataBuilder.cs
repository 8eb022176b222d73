using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.MoulinRougeBonus.BonusGameContainer.Models;

namespace BRITEVEX.MoulinRougeBonus.BonusGameContainer
{
	/// <summary>
	/// MoulinRouge data builder.
	/// </summary>
	public class MoulinRougeBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto,
		MoulinRougeBonusStartModel, MoulinRougeBonusClickModel>
	{
		/// <summary>
		/// Setup game in a manual mode.
		/// </summary>
		private readonly bool _isTicketGame;

		/// <summary>
		/// Average bet.
		/// </summary>
		private double _averageBet;

		/// <summary>
		/// Bonus game data.
		/// </summary>
		private BonusGameData _bonusGameData;

		/// <summary>
		/// Progress for each set.
		/// </summary>
		private readonly int[] _setsProgress = new int[MoulinRougeBonusConstants.SetAmount];

		/// <summary>
		/// Moulin Rouge data provider constructor.
		/// </summary>
		/// <param name="bonusGameData">A response model from app/do_features_preview method.</param>
		/// <param name="additionalInfo">Additional info.</param>
		public MoulinRougeBonusDataBuilder(BonusGameData bonusGameData, object additionalInfo)
		{
			// Additional info is optional. When it is null, _isTicketGame stays false.
			if (additionalInfo != null)
			{
				// The info text is parsed as JSON with a single "ticket" field. A missing field
				// keeps the default of false, and text that is not JSON throws here.
				var infoModel = JsonConvert.DeserializeAnonymousType(additionalInfo.ToString(), new
					{
						ticket = false
					});

				_isTicketGame = infoModel.ticket;
			}
			_bonusGameData = bonusGameData;
		}

		/// <summary>
		/// Must run before BuildClickDto. It sets _averageBet and rebuilds _setsProgress, and
		/// BuildClickDto depends on both.
		/// </summary>
		public MoulinRougeBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
		{
			// The average bet is read from the "seed" field of the preview info.
			var infoRegex = new
			{
				seed = 0d
			};
			var infoInt = JsonConvert.DeserializeAnonymousType(response.info.ToString(), infoRegex);
			_averageBet = infoInt.seed;

			var totalMultiplierInt = GetTotalWinMultiplier(response.combinations);
			var currentMultipliers = GetCurrentMultipliers(response.combinations);

			UpdateSetsProgress(response);

			// Any saved progress in any set means the round is being resumed, so the continue UI
			// is shown. All-zero progress starts a new UI.
			var uiState = _setsProgress.Sum() > 0 ? MiniGameStartState.ContinueUi :
				MiniGameStartState.NewUi;

			// ToArray hands out a copy, so later clicks that change _setsProgress do not change
			// the start model.
			return new MoulinRougeBonusStartModel(uiState, _averageBet, totalMultiplierInt, currentMultipliers,
				_setsProgress.ToArray(), (uint)_bonusGameData.LaunchMode != 0u);
		}

		/// <summary>
		/// _setsProgress carries over between clicks, so each call adds to the counts left by the
		/// previous call or by BuildStartDto.
		/// </summary>
		public MoulinRougeBonusClickModel BuildClickDto(BonusGameApiPlayDto response, MoulinRougeBonusStartModel startDto)
		{
			var winSectors = new List<int>();
			var winSetIds = new List<int>();
			var roundSteps = new List<MoulinRougeBonusRoundStep>();

			//add wheel sector id and update counter
			for (var i = 0; i < response.selectedItems.Length; i++)
			{
				// The item index i is the wheel index. Its position in selectedItems decides which
				// wheel's id offset is removed.
				var item = response.selectedItems[i];
				winSectors.Add(GetWheelSectorIndex(item.itemId, i));
				var infoRegex = new
				{
					feature = -1
				};

				// Every item's info must carry "feature" in 0..SetAmount-1. The default of -1, or
				// any value outside that range, throws on the array index below.
				var infoInt = JsonConvert.DeserializeAnonymousType(item.info.ToString(), infoRegex);
				_setsProgress[infoInt.feature]++;

				// A set counts as won once it reaches MaxMultiplierSteps (3). It is listed again
				// on every later hit, because the check is >= and not ==.
				if (_setsProgress[infoInt.feature] >= MoulinRougeBonusConstants.MaxMultiplierSteps)
				{
					winSetIds.Add(infoInt.feature);
				}

				// The multiplier is taken after the increment, so it reflects the progress that
				// includes this hit.
				var multiplier = GetSetMultiplierForStep(infoInt.feature, _setsProgress[infoInt.feature],
					response.combinations);

				roundSteps.Add(new MoulinRougeBonusRoundStep(infoInt.feature,
					_setsProgress[infoInt.feature], multiplier));
			}

			// The total counts only completed combinations across all sets.
			var totalWinMultiplierInt = GetTotalWinMultiplier(response.combinations);

			//Calculate win data.
			var winData = new BonusGameWinDataDto(_bonusGameData, totalWinMultiplierInt * _averageBet);

			// When the server reports gameOver, the click state is Loss (the last spin); otherwise the round goes on.
			var uiState = response.gameOver ? MiniGameClickState.Loss : MiniGameClickState.Continue;
			var clickModel = new MoulinRougeBonusClickModel(uiState, winSectors.ToArray(),
				roundSteps.ToArray(), _averageBet,
				winSetIds.ToArray(), totalWinMultiplierInt, _isTicketGame, winData, _bonusGameData.LaunchMode);

			return clickModel;
		}

		#region private members

		/// <summary>
		/// Get total win multiplier.
		/// </summary>
		/// <param name="combinations">Combinations collection.</param>
		private static int GetTotalWinMultiplier(CombinationDto[] combinations)
		{
			// Returns 0 for an empty combinations array.
			var totalMultiplier = 0;
			foreach (var combination in combinations)
			{
				totalMultiplier += GetCombinationWinMultiplier(combination);
			}
			return totalMultiplier;
		}

		/// <summary>
		/// Get combination win multiplier.
		/// </summary>
		/// <param name="combination">Combination.</param>
		private static int GetCombinationWinMultiplier(CombinationDto combination)
		{
			var multiplier = 0;
			//Check combination complete state.
			if (combination.complete)
			{
				multiplier += GetCombinationMultiplier(combination);
			}
			return multiplier;
		}

		/// <summary>
		/// Get current multipliers for each set.
		/// </summary>
		/// <param name="combinations">Combinations.</param>
		private static int[] GetCurrentMultipliers(CombinationDto[] combinations)
		{
			var multipliers = new int[MoulinRougeBonusConstants.SetAmount];
			for (var i = 0; i < multipliers.Length; i++)
			{
				multipliers[i] = GetSetMultiplier(combinations, i);
			}
			return multipliers;
		}

		/// <summary>
		/// Get set multiplier.
		/// </summary>
		/// <param name="combinations">Combinations.</param>
		/// <param name="setId">Set id.</param>
		private static int GetSetMultiplier(CombinationDto[] combinations, int setId)
		{
			// When no combination of the set is complete, this falls back to the set's smallest
			// reward, which is the value shown as the set's current multiplier.
			var multiplier = 0;
			//Get set combinations.
			var setCombinations = GetSetCombinations(combinations, setId);
			var minMultiplier = GetSetMinMultiplier(setCombinations);

			foreach (var combination in setCombinations)
			{
				multiplier += GetCombinationWinMultiplier(combination);
			}
			// A set with no combinations at all returns int.MaxValue, because GetSetMinMultiplier
			// starts from that value.
			return multiplier > 0 ? multiplier : minMultiplier;
		}

		/// <summary>
		/// Get combinations for set.
		/// </summary>
		/// <param name="combinations">Combinations collection.</param>
		/// <param name="setId">Set id.</param>
		private static CombinationDto[] GetSetCombinations(CombinationDto[] combinations, int setId)
		{
			var setCombinations = new List<CombinationDto>();
			foreach (var combination in combinations)
			{
				var infoRegex = new
				{
					featureId = 0
				};
				// Every combination's info is parsed again on each call. A missing featureId reads
				// as 0, which puts that combination in set 0.
				var infoInt = JsonConvert.DeserializeAnonymousType(combination.info.ToString(), infoRegex);
				if (infoInt.featureId == setId)
				{
					setCombinations.Add(combination);
				}
			}
			return setCombinations.ToArray();
		}

		/// <summary>
		/// Get set multiplier for step.
		/// </summary>
		/// <param name="featureId">Feature id (wheel in current popup).</param>
		/// <param name="featureProgress">Feature progress (win sectors amount).</param>
		/// <param name="combinations">Combinations.</param>
		private static int GetSetMultiplierForStep(int featureId, int featureProgress,
			CombinationDto[] combinations)
		{
			// Adds up the completed combinations whose feature count is no more than the progress.
			// For example, with progress 2 and completed combinations of size 2 and 3 paying 5 and
			// 10, the result is 5. When nothing qualifies, the set's minimum reward is used.
			var multiplier = 0;
			//Get set combinations.
			var setCombinations = GetSetCombinations(combinations, featureId);
			foreach (var setCombination in setCombinations)
			{
				if (setCombination.complete)
				{
					if (setCombination.features.Length <= featureProgress)
					{
						multiplier += GetCombinationMultiplier(setCombination);
					}
				}
			}
			if (multiplier == 0)
			{
				multiplier = GetSetMinMultiplier(setCombinations);
			}
			return multiplier;
		}

		/// <summary>
		/// Get set min multiplier. Jackpot.
		/// </summary>
		/// <param name="combinations">Combinations.</param>
		private static int GetSetMinMultiplier(CombinationDto[] combinations)
		{
			// int.MaxValue is the starting value. It is returned unchanged when there are no
			// combinations.
			var min = int.MaxValue;
			foreach (var combination in combinations)
			{
				var multiplier = GetCombinationMultiplier(combination);
				min = multiplier < min ? multiplier : min;
			}

			return min;
		}

		/// <summary>
		/// Get set with maximum features amount.
		/// </summary>
		/// <param name="combinations">Combinations.</param>
		/// <param name="setId">Set id.</param>
		private static CombinationDto GetSetWithMaxFeaturesAmount(CombinationDto[] combinations, int setId)
		{
			var setCombinations = GetSetCombinations(combinations, setId);
			// Each set must have at least one combination, or this index throws. On a tie, the
			// first combination found is kept.
			var maxFeaturesCombination = setCombinations[0];
			foreach (var combination in setCombinations)
			{
				if (combination.features.Length > maxFeaturesCombination.features.Length)
				{
					maxFeaturesCombination = combination;
				}
			}
			return maxFeaturesCombination;
		}

		/// <summary>
		/// Update set progress.
		/// </summary>
		/// <param name="response">API response.</param>
		private void UpdateSetsProgress(BonusGameApiPreviewDto response)
		{
			// Progress is rebuilt from the server's state for every set: it counts the matched
			// features whose id equals the set index, taken from the set's largest combination.
			for (var i = 0; i < MoulinRougeBonusConstants.SetAmount; i++)
			{
				//Get set with maximum features number.
				var combination = GetSetWithMaxFeaturesAmount(response.combinations, i);
				var featuresProgress = 0;
				foreach (var feature in combination.features)
				{
					if (feature.matched)
					{
						if (feature.id == i)
						{
							featuresProgress++;
						}
					}
				}
				_setsProgress[i] = featuresProgress;
			}
		}

		/// <summary>
		/// Get combination multiplier.
		/// </summary>
		/// <param name="combination">Combination.</param>
		private static int GetCombinationMultiplier(CombinationDto combination)
		{
			// Only the first reward is read, truncated to int. Every combination must have at
			// least one reward.
			return (int)combination.rewards[0].value;
		}

		/// <summary>
		/// Get wheel sector index.
		/// </summary>
		/// <param name="itemDtoId">Sector id.</param>
		/// <param name="wheelId">Wheel id.</param>
		private static int GetWheelSectorIndex(int itemDtoId, int wheelId)
		{
			// Sector ids are numbered across all wheels, 12 per wheel. For example, id 29 on wheel
			// 2 gives 29 - 2*12 = 5.
			return itemDtoId - wheelId * MoulinRougeBonusConstants.WheelSectorAmount;
		}

		#endregion
	}
}
