/*
 * Turns bonus game API preview and play responses into Episodes2 start and click models. The start
 * model takes a round number from the preview info JSON; a positive number marks a resumed game,
 * and only round 1 also gets the item list. The click model rebuilds items from the selected items
 * and combinations. When the game is over, it looks up the awarded booster id among those items to
 * build a prize. Both paths share GetAllItems, which gives each item the first reward of the first
 * combination whose features include the item's feature, split into value-modifier and goods
 * items.
 */
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.BoosterBonusEpisodes2.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using XLog;

namespace BRITEVEX.BoosterBonusEpisodes2.BonusGameContainer.Builders
{
    public class BoosterBonusEpisodes2DataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, BoosterBonusEpisodes2StartModel, BoosterBonusEpisodes2ClickModel>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BoosterBonusEpisodes2DataBuilder));

        public BoosterBonusEpisodes2StartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            var items = new List<Episodes2BoosterItemDto>();

            // A missing roundId keeps the template default 0, so such a response starts a new
            // game.
            var number = JsonConvert
                .DeserializeAnonymousType(
                    response.info.ToString(),
                    new {roundId = 0}).roundId;

            // Only positive rounds resume: roundId 0 or -1 gives New, roundId 3 gives Resuming.
            var startState = number > 0
                ? MiniGameStartState.Resuming
                : MiniGameStartState.New;

            // Only round 1 fills the items; round 3 resumes with an empty list.
            if (number == 1)
            {
                items = GetAllItems(response.items, response.combinations);
            }

            return new BoosterBonusEpisodes2StartModel(startState, number, items);
        }

        public BoosterBonusEpisodes2ClickModel BuildClickDto(BonusGameApiPlayDto response, BoosterBonusEpisodes2StartModel startDto)
        {
            var prize = default(Episodes2BoosterRewardDto);
            // The next state is the round id from the play response, copied as is.
            var nextState = response.roundId;

            var clickState = response.gameOver ? MiniGameClickState.Finished : MiniGameClickState.Normal;

            // Built from the selected items, not the full item list used at start.
            var allItems = GetAllItems(response.selectedItems, response.combinations);

            if (response.gameOver)
            {
                // Only simpleValues.boosterId drives the prize lookup; if it is missing, it stays
                // 0 and is matched as booster 0.
                var rewardInfo = JsonConvert
                    .DeserializeAnonymousType(
                        response.info.ToString(),
                        new
                        {
                            simpleValues = new {rewardRound = 0, boosterId = 0, featureMode = 0},
                            money = 0
                        });

                // Items whose reward is a value modifier have a null BoosterReward, so the lambda
                // never matches them and the search continues past them.
                var rew = allItems.FirstOrDefault(s => s.BoosterReward?.BoosterId == rewardInfo.simpleValues.boosterId)?.BoosterReward;

                // With no matching booster, the prize becomes Empty instead of the default value
                // it keeps while the game is not over.
                if (rew != null)
                {
                    // The matched reward's fields are copied into a new reward object rather than
                    // shared.
                    prize = new Episodes2BoosterRewardDto(rew.TotalBet, rew.MachineId, rew.SpinLimit, rew.BoosterId, rew.BoosterValue);
                }
                else
                {
                    prize = Episodes2BoosterRewardDto.Empty;
                }
            }

            return new BoosterBonusEpisodes2ClickModel(clickState, nextState, allItems, prize);
        }

        /// <summary>
        /// A null items or combinations array throws. Items whose feature matches no combination,
        /// whose rewards are empty, or whose reward type is neither listed string are dropped, so
        /// the result can be shorter than the input.
        /// </summary>
        private static List<Episodes2BoosterItemDto> GetAllItems(ItemDto[] items, CombinationDto[] combinations)
        {
            var allBoosterItems = new List<Episodes2BoosterItemDto>();

            foreach (var item in items)
            {
                var itemInfo = JsonConvert
                    .DeserializeAnonymousType(
                        item.info.ToString(),
                        new
                        {
                            active = true,
                            feature = 0,
                            selected = false,
                            groupId = 0
                        });

                // Only the first reward of the first combination listing this item's feature is
                // used; a null or empty rewards list skips the item.
                var rewards = combinations.FirstOrDefault(c => c.features.Any(f => f.id == itemInfo.feature))?.rewards?.FirstOrDefault();

                if (rewards != null)
                {
                    switch (rewards.type)
                    {
                        case "VALUE_MODIFIER":
                            // Value-modifier items carry the reward value and no booster reward.
                            var valueModifier = rewards.value;

                            allBoosterItems.Add(new Episodes2BoosterItemDto(
                                item.itemId, itemInfo.active, itemInfo.feature,
                                itemInfo.selected, itemInfo.groupId, valueModifier,
                                boosterReward: null));

                            break;

                        case "GOODS":

                            // Goods rewards keep their booster details in the reward's own info
                            // JSON.
                            var rewardInfo = JsonConvert.DeserializeAnonymousType(
                                rewards.info.ToString(), new
                                {
                                    totalBet = 0.0,
                                    machineId = 0,
                                    spinLimit = 0.0,
                                    featureModeInfo = new
                                    {
                                        boosterId = 0,
                                        boosterValue = 0
                                    }
                                });

                            // A missing featureModeInfo yields -1 for both booster id and value;
                            // such items never match a real booster id in BuildClickDto.
                            var booster = new Episodes2BoosterRewardDto(rewardInfo.totalBet, rewardInfo.machineId,
                                rewardInfo.spinLimit, rewardInfo.featureModeInfo?.boosterId ?? -1,
                                rewardInfo.featureModeInfo?.boosterValue ?? -1);

                            // Goods items get -1 as value modifier, the mirror of value-modifier
                            // items having a null booster reward.
                            allBoosterItems.Add(new Episodes2BoosterItemDto(
                                item.itemId, itemInfo.active, itemInfo.feature,
                                itemInfo.selected, itemInfo.groupId, -1,
                                boosterReward: booster));

                            break;
                    }
                }
            }

            return allBoosterItems;
        }

    }
}
