/*
 * Turns bonus API preview and play responses into the start and click models, keeping per-round
 * state between calls. The constructor reads jackpot and honeypot amounts from the launch data.
 * BuildStartDto then fills the average bet, per-set progress counts, feature items and the _isMfe
 * flag, so it must run before BuildClickDto, which reads and updates all of them. Each set's
 * reward is found by matching a combination's info featureId to a set id from 0 to 3, with the
 * jackpot amount as the fallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using SF.Common.Validation;
using BRITEVEX.LasVegasBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.BonusGame.Common;

namespace BRITEVEX.LasVegasBonus.BonusGameContainer
{
    public class LasVegasBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, LasVegasBonusStartModel, LasVegasBonusClickModel>
    {
	    /// <summary>
	    /// Supplied at construction; its LaunchMode decides _isMfe, and it is passed into every
	    /// BonusGameWinDataDto.
	    /// </summary>
	    private readonly BonusGameData _bonusGameData;
	    /// <summary>
	    /// Stays 0 when no additional info is given. A game-over play response overwrites it,
	    /// together with _honeypotAmount.
	    /// </summary>
	    private double _jackpotAmount;
	    private double _honeypotAmount;
	    private double _averageBet;
	    /// <summary>
	    /// Holds the matched-item count for each set, indexed by set id. The preview fills it, and
	    /// each pick adds one to the picked set.
	    /// </summary>
	    private readonly int[] _setsProgress = new int[LasVegasBonusConstants.SetAmount];
	    private bool _isMfe;
	    /// <summary>
	    /// Null until BuildStartDto runs; BuildClickDto searches the items in this list and changes
	    /// them.
	    /// </summary>
	    private List<LasVegasBonusFeatureItem> _featureItems;

	    public LasVegasBonusDataBuilder(BonusGameData bonusGameData, object additionalInfo)
	    {
            if (additionalInfo != null)
            {
                // Each amount can arrive under a plain key and an SQ key, and the larger one wins.
                // For example, lucyJackpot0 0 and lucyJackpotSQ0 2500 give 2500. A key missing
                // from the JSON counts as 0.
                var additionalData = JsonConvert.DeserializeAnonymousType(additionalInfo.ToString(),
                    new
                    {
                        lucyJackpot0 = 0.0,
                        lucyJackpotSQ0 = 0.0,
                        lucyHoneypot0 = 0.0,
                        lucyHoneypotSQ0 = 0.0
                    });
                _jackpotAmount = Math.Max(additionalData.lucyJackpot0, additionalData.lucyJackpotSQ0);
                _honeypotAmount = Math.Max(additionalData.lucyHoneypot0, additionalData.lucyHoneypotSQ0);
            }
	        _bonusGameData = bonusGameData;
	    }

		public LasVegasBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
		{
			var info = new
			{
				seed = 0.0,
				roundId = 0
			};
			var additionalInfo = JsonConvert.DeserializeAnonymousType(response.info.ToString(), info);
			// The preview info carries the average bet under the name seed.
			_averageBet = additionalInfo.seed;
			var rewards = GetRewards(response.combinations);
			UpdateSetsProgress(response);
			_featureItems = GetFeatureItems(response.items);
		    // Any matched item in any set means a round is in progress. Progress {0, 1, 0, 2} sums
		    // to 3 and gives Continue, while all zeros give New.
		    var startState = _setsProgress.Sum() > 0 ? MiniGameStartState.Continue : MiniGameStartState.New;
            _isMfe = _bonusGameData.LaunchMode == BonusLaunchModes.MfEMain;
            return new LasVegasBonusStartModel(startState, _averageBet, rewards, _setsProgress, _featureItems, _bonusGameData.Type, additionalInfo.roundId, _bonusGameData.LaunchMode);
		}

		public LasVegasBonusClickModel BuildClickDto(BonusGameApiPlayDto response, LasVegasBonusStartModel startDto)
		{
			if (ValidationRules.CheckNotNull(response.info))
			{
				// An info object that carries availableFeatures marks a response that only
				// announces features. It returns a Start model with rewards and feature ids but no
				// items, selection or win data, and leaves progress and selections untouched.
				var additionalData = JsonConvert.DeserializeAnonymousType(response.info.ToString(), new { availableFeatures = new int[] { } });
				if (additionalData?.availableFeatures != null)
				{
					return new LasVegasBonusClickModel(MiniGameClickState.Start, 0, GetRewards(response.combinations), 0, null, null, null, additionalData.availableFeatures, startDto.IsMfe);
				}
				// On game over, the play info holds the final jackpot and honeypot amounts,
				// resolved with the same larger-of-two rule as the constructor.
				if (response.gameOver)
				{
					var gameOverAdditionalData = JsonConvert.DeserializeAnonymousType(response.info.ToString(),
					new
					{
						lucyJackpot0 = 0.0,
						lucyJackpotSQ0 = 0.0,
						lucyHoneypot0 = 0.0,
						lucyHoneypotSQ0 = 0.0
					});
					_jackpotAmount = Math.Max(gameOverAdditionalData.lucyJackpot0, gameOverAdditionalData.lucyJackpotSQ0);
					_honeypotAmount = Math.Max(gameOverAdditionalData.lucyHoneypot0, gameOverAdditionalData.lucyHoneypotSQ0);
				}
			}
			var clickState = response.gameOver ? MiniGameClickState.End : MiniGameClickState.Start;
			var rewards = GetRewards(response.combinations);
			 
			// Requires that the picked item's id is among the items from BuildStartDto and that
			// its info carries a feature from 0 to 3. A missing feature stays -1, which is out of
			// range for _setsProgress.
			var selectedItemDto = GetSelectedItem(response);
			var selectedItem = _featureItems.Find(item => item.Id == selectedItemDto.itemId);
			var selectedFeature = JsonConvert.DeserializeAnonymousType(selectedItemDto.info.ToString(), new { feature = -1 }).feature;
			selectedItem.FeatureId = selectedFeature;
			selectedItem.Selected = true;
			_setsProgress[selectedFeature]++;
			if (response.gameOver)
			{
				// Only on game over are the features of unpicked items filled in.
				GetDimmedItems(response, clickState);
			}
			
			// A jackpot pick pays the jackpot set's reward times the average bet in MfE mode, and
			// the stored jackpot amount otherwise; other sets pay their reward unchanged. For
			// example, outside MfE, feature 0 with _jackpotAmount 2500 pays 2500, and feature 2
			// with rewards[2] of 15 pays 15.
			var clickReward = selectedFeature == LasVegasBonusConstants.JackpotSetId
				? 	_isMfe
					? rewards[selectedFeature] * _averageBet
					: _jackpotAmount
				: rewards[selectedFeature];
			var winData = new BonusGameWinDataDto(_bonusGameData, clickReward);
			return new LasVegasBonusClickModel(clickState, _averageBet, rewards, _honeypotAmount, _featureItems, selectedItem, winData, null, startDto.IsMfe);
		}

	    /// <summary>
	    /// Builds one reward per set id, so the array index is the set id.
	    /// </summary>
	    private double[] GetRewards(CombinationDto[] combinations)
	    {
	        var rewards = new double[LasVegasBonusConstants.SetAmount];
	        for (var i = 0; i < LasVegasBonusConstants.SetAmount; i++)
	        {
	            rewards[i] = GetSetReward(combinations, i);
	        }
	        return rewards;
        }

	    /// <summary>
	    /// Uses the first COINS_MULTIPLIER reward of the set's combination. Without one, it returns
	    /// the jackpot amount, multiplied by the average bet when _isMfe is true; for example, 2500
	    /// and 2 give 5000.
	    /// </summary>
	    private double GetSetReward(CombinationDto[] combinations, int setId)
	    {
	        var reward = GetSetCombination(combinations, setId).rewards.FirstOrDefault(r => r.type == LasVegasBonusConstants.CoinsMultiplierReward);
			if (reward == null)
			{
				if (_isMfe)
				{
					return _jackpotAmount * _averageBet;
				}

				return _jackpotAmount;
			}
	        return reward.value;
        }

	    /// <summary>
	    /// Returns the first combination whose info featureId equals setId, or a new empty
	    /// CombinationDto when none matches. GetCombinationBySetId below differs only by keeping
	    /// the last match.
	    /// </summary>
	    private static CombinationDto GetSetCombination(CombinationDto[] combinations, int setId)
	    {
	        var setCombination = new CombinationDto();
	        foreach (var combination in combinations)
	        {
	            var combinationSetId = JsonConvert.DeserializeAnonymousType(combination.info.ToString(), new { featureId = -1 });
	            if (combinationSetId.featureId == setId)
	            {
	                setCombination = combination;
	                break;
	            }
	        }
	        return setCombination;
        }

        /// <summary>
        /// For each set, counts the features that are matched and whose id equals the set id. For
        /// example, set 1 with features (1, matched), (1, not matched) and (2, matched) gets 1.
        /// </summary>
        private void UpdateSetsProgress(BonusGameApiPreviewDto response)
	    {
	        for (var i = 0; i < LasVegasBonusConstants.SetAmount; i++)
	        {
	            var features = GetCombinationBySetId(response.combinations, i).features;
	            var setCounter = 0;
	            foreach (var feature in features)
	            {
	                if (feature.matched && feature.id == i)
	                {
	                    setCounter++;
	                }
	            }
	            _setsProgress[i] = setCounter;
	        }
	    }

		private static CombinationDto GetCombinationBySetId(CombinationDto[] combinations, int setId)
	    {
	        var setCombination = new CombinationDto();
	        foreach (var combination in combinations)
	        {
	            var combinationSetId = JsonConvert.DeserializeAnonymousType(combination.info.ToString(), new { featureId = -1 });
	            if (combinationSetId.featureId == setId)
	            {
	                setCombination = combination;
	            }
	        }
	        return setCombination;
	    }
	    
		private static List<LasVegasBonusFeatureItem> GetFeatureItems(ItemDto[] responseItems)
	    {
	        var featureItems = new List<LasVegasBonusFeatureItem>();
	        // Items keep the response order. An info without feature gives -1, and one without
	        // selected gives false.
	        foreach (var item in responseItems)
	        {
	            var data = JsonConvert.DeserializeAnonymousType(item.info.ToString(), new { selected = false, feature = -1 });
	            var featureId = data.feature;
	            featureItems.Add(new LasVegasBonusFeatureItem(item.itemId, featureId, data.selected));
	        }
	        return featureItems;
	    }

	    /// <summary>
	    /// Does nothing unless bonusState is End. It then copies the feature that the response
	    /// reveals for each unpicked item into the matching feature item. Unknown ids and info
	    /// without a feature are skipped.
	    /// </summary>
	    private void GetDimmedItems(BonusGameApiPlayDto response, MiniGameClickState bonusState)
	    {
		    if (bonusState == MiniGameClickState.End)
		    {
			    foreach (var item in response.selectedItems)
			    {
				    var obj = JsonConvert.DeserializeAnonymousType(item.info.ToString(), new
				    {
					    selected = false,
						feature = -1
				    });
				    if (!obj.selected)
				    {
					    var stateItem = _featureItems.FirstOrDefault(x => x.Id == item.itemId);
					    if (stateItem != null && obj.feature != -1)
						{
							// IndexOf finds stateItem's position, so the element stored in
							// _featureItems is the one updated.
							_featureItems[_featureItems.IndexOf(stateItem)].FeatureId = obj.feature;
						}
				    }
			    }
		    }
	    }

		/// <summary>
		/// Returns the last entry whose info has selected set to true, or the first entry when none
		/// has. An empty selectedItems array throws at index 0.
		/// </summary>
		private static ItemDto GetSelectedItem(BonusGameApiPlayDto response)
		{
			var selectedItem = response.selectedItems[0];
			foreach (var item in response.selectedItems)
			{
				var data = JsonConvert.DeserializeAnonymousType(item.info.ToString(), new { selected = false, feature = -1 });
				if (data.selected)
				{
					selectedItem = item;
				}
			}
			return selectedItem;
		}
    }
}
