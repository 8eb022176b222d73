/*
 * Turns bonus-game server responses into the choose-feature minigame's models. BuildStartDto maps
 * every combination in the preview response to a PreviewGame, whose rewards are deserialized from
 * each reward's info JSON. BuildClickDto takes the picked item from the play response and
 * classifies each complete combination by its first reward's value against the free-spin and
 * respin value lists. It then deserializes that reward's info into the matching reward-info type
 * and converts it into the reward DTO carried by the click model. The BonusGameData given at
 * construction is passed into every reward DTO.
 */
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BRITEVEX.ChooseFeatureBonus.BonusGameContainer.Models;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.ChooseFeatureBonus.BonusGameContainer
{
    public class ChooseFeatureBonusDataBuilder :
        IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, ChooseFeatureBonusStartModel,
            ChooseFeatureBonusClickModel>
    {
        private readonly BonusGameData _bonusGameData;

        /// <summary>
        /// Reward values that mark a free-spins outcome; they are compared against the reward value
        /// cast to int.
        /// </summary>
        private readonly List<double> _freeSpinSkus = new List<double>
        {
            102,
            256
        };

        /// <summary>
        /// Reward values that mark a respin outcome, compared the same way.
        /// </summary>
        private readonly List<double> _respinSkus = new List<double>
        {
            198,
            257
        };

        public ChooseFeatureBonusDataBuilder(BonusGameData bonusGameData)
        {
            _bonusGameData = bonusGameData;
        }

        public ChooseFeatureBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            var previewGames = GetPreviewGames(response);
            return new ChooseFeatureBonusStartModel(MiniGameStartState.UserChoice, previewGames);
        }

        public ChooseFeatureBonusClickModel BuildClickDto(BonusGameApiPlayDto response,
            ChooseFeatureBonusStartModel startDto)
        {
            // Only the first selected item is used; its itemId becomes SelectedItemIndex.
            var selectedItemIndex = response.selectedItems[0].itemId;

            string featureType = string.Empty;
            BonusFreeSpinsRewardDataDto bonusFreeSpinsRewardDataDto = null;
            BonusRespinsRewardDataDto bonusRespinsRewardDataDto = null;

            // Each complete combination overwrites featureType and the matching DTO, so when
            // several are complete the last match wins. With no match, featureType stays empty and
            // both DTOs stay null.
            foreach (var combination in response.combinations)
            {
                if (combination.complete)
                {
                    // A combination with null rewards is treated as a default RewardDto; only the
                    // first reward is ever inspected.
                    var rewardDto = combination.rewards == null ? new RewardDto() : combination.rewards[0];
                    var rewardDtoValue = (int) rewardDto.value;
                    if (_freeSpinSkus.Contains(rewardDtoValue))
                    {
                        featureType = "FREE_SPINS";
                        // A null deserialization result, such as info text "null", falls back to
                        // an empty FSRewardInfo.
                        var rewardInfo = JsonConvert.DeserializeObject<FSRewardInfo>(rewardDto.info.ToString()) ??
                                         new FSRewardInfo();
                        bonusFreeSpinsRewardDataDto = BuildBonusFreeSpinsRewardDataDto(rewardInfo);
                    }
                    else if (_respinSkus.Contains(rewardDtoValue))
                    {
                        featureType = "RESPIN";
                        var rewardInfo = JsonConvert.DeserializeObject<CoinGrabRewardInfo>(rewardDto.info.ToString()) ??
                                         new CoinGrabRewardInfo();
                        bonusRespinsRewardDataDto = BuildBonusRespinsRewardDataDto(rewardInfo);
                    }
                }
            }

            return new ChooseFeatureBonusClickModel(MiniGameClickState.Response,
                featureType,
                bonusFreeSpinsRewardDataDto,
                bonusRespinsRewardDataDto,
                selectedItemIndex);
        }

        /// <summary>
        /// freeSpins prefers freeSpinAmount and falls back to amount when it is 0, so 0 and 8 give
        /// 8. fsMode is the larger of freeSpinMode and fsMode. betValue prefers totalBetValue
        /// unless it is not above double.Epsilon. firstComAmount is the first combination win
        /// amount, or 0 when the list is null.
        /// </summary>
        private BonusFreeSpinsRewardDataDto BuildBonusFreeSpinsRewardDataDto(FSRewardInfo rewardInfo)
        {
            var firstComAmount = rewardInfo.combinationsWinAmounts?.First() ?? 0;
            var combWinAmount = rewardInfo.combinationsWinAmounts;
            var freeSpins = rewardInfo.freeSpinAmount != 0 ? rewardInfo.freeSpinAmount : rewardInfo.amount;
            var fsMode = rewardInfo.freeSpinMode;
            if (rewardInfo.fsMode > fsMode)
                fsMode = rewardInfo.fsMode;
            var betValue = rewardInfo.totalBetValue > double.Epsilon ? rewardInfo.totalBetValue : rewardInfo.betValue;
            return new BonusFreeSpinsRewardDataDto(_bonusGameData,
                freeSpins,
                fsMode,
                null,
                rewardInfo.initWinAmount,
                betValue,
                BonusFreeSpinsRewardDataTypes.AddFreeSpins,
                firstComAmount,
                combWinAmount,
                rewardInfo.totalBetValue,
                1);
        }

        /// <summary>
        /// The respin amount is passed for two constructor arguments; respinMode and the win
        /// amounts come straight from the reward info.
        /// </summary>
        private BonusRespinsRewardDataDto BuildBonusRespinsRewardDataDto(CoinGrabRewardInfo rewardInfo)
        {
            var firstComAmount = rewardInfo.combinationsWinAmounts?.First() ?? 0;
            var combWinAmount = rewardInfo.combinationsWinAmounts;
            return new BonusRespinsRewardDataDto(_bonusGameData,
                rewardInfo.amount,
                rewardInfo.amount,
                firstComAmount,
                rewardInfo.respinMode,
                combWinAmount);
        }

        private static List<PreviewGame> GetPreviewGames(BonusGameApiPreviewDto response)
        {
            var previewGames = new List<PreviewGame>();
            foreach (var combinationDto in response.combinations)
            {
                previewGames.Add(GetPreviewGameFromCombination(combinationDto));
            }

            return previewGames;
        }

        private static PreviewGame GetPreviewGameFromCombination(CombinationDto combination)
        {
            var game = new PreviewGame();
            game.Id = combination.combinationId;
            game.Rewards = GetRewards(combination.rewards);
            return game;
        }

        /// <summary>
        /// Each reward's info is deserialized as it stands; a null result is added to the list
        /// without substitution.
        /// </summary>
        private static List<ChooseFeatureBonusReward> GetRewards(RewardDto[] rewardsDto)
        {
            var rewards = new List<ChooseFeatureBonusReward>();
            foreach (var rewardDto in rewardsDto)
            {
                var reward = JsonConvert.DeserializeObject<ChooseFeatureBonusReward>(rewardDto.info.ToString());
                rewards.Add(reward);
            }

            return rewards;
        }

        // ReSharper disable ClassNeverInstantiated.Local
        private class FSRewardInfo
        {
            /// <summary>
            /// Field names must match the reward info JSON keys for JsonConvert to fill them;
            /// absent keys leave 0 or null.
            /// </summary>
            public double betValue;
            public double totalBetValue;
            public int freeSpinMode;
            public int fsMode;
            public double initWinAmount;
            public string prizePoolId;
            public int linesCount;
            public int freeSpinAmount;
            public int amount;
            public List<double> combinationsWinAmounts;
            public double betMultiplier;
            public string featureId;
        }
    }
}
