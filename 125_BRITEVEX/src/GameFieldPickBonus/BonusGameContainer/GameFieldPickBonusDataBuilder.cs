/*
 * Turns bonus game server responses into models for the pick bonus. The start model does not read
 * the preview response: it fixes four active items and no interaction. For a play response, each
 * returned item's JSON info says whether it was picked and which feature it maps to. Combinations
 * with that feature give the item's free-spin count and golden icon ids. These per-item infos feed
 * both reward dtos and the click model the action builder reads.
 */
using Autofac;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.GameFieldPickBonus.BonusGameContainer.Model;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.GameFieldPickBonus.BonusGameContainer
{
    public class GameFieldPickBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto,
                                                                      GameFieldPickBonusStartModel, GameFieldPickBonusClickModel>
    {
        private readonly BonusGameData _bonusGameData;
        
        public GameFieldPickBonusDataBuilder(BonusGameData bonusGameData)
        {
            _bonusGameData = bonusGameData;
        }
        
        public GameFieldPickBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            // Four items, all active, no matter what the preview response contains.
            return new GameFieldPickBonusStartModel(MiniGameStartState.NoInteraction, new[] {true, true, true, true});
        }

        public GameFieldPickBonusClickModel BuildClickDto(BonusGameApiPlayDto response, GameFieldPickBonusStartModel startDto)
        {
            // Stays 0 when no item is marked selected.
            var selectedItemIndex = 0;
            var gameFieldPickItemInfos = new List<GameFieldPickItemInfo>();
            foreach (var itemInfo in response.selectedItems)
            {
                // Missing "selected" or "feature" fields deserialize to their defaults, false and
                // 0. For example, {"selected":true,"feature":2} marks this item as the pick for
                // feature 2.
                var payload = JsonConvert.DeserializeAnonymousType(itemInfo.info.ToString(), new {selected = false, feature = 0});
                if (payload.selected)
                {
                    selectedItemIndex = itemInfo.itemId;
                }

                var goldenIconIds = new List<int>();
                var freeSpinsCount = 0;
                foreach (var combination in response.combinations)
                {
                    // A combination matches on the id of its first feature only. If several match,
                    // their icon ids accumulate and the last count wins.
                    if (combination.features.First().id != payload.feature) continue;

                    // First throws if a matching combination has no reward of this type.
                    var freeSpinsReward = combination.rewards.First(dto => dto.type == "FREE_SPINS_WITH_GOLDEN_ICONS");
                    // For example, a reward with value 8 and info {"goldenIcons":[1,3]} gives this
                    // item 8 spins and icons [1, 3].
                    goldenIconIds.AddRange(JsonConvert.DeserializeAnonymousType(freeSpinsReward.info.ToString(), new {goldenIcons = new int[] { }}).goldenIcons);
                    freeSpinsCount = (int)freeSpinsReward.value;
                }

                // An item with no matching combination keeps 0 spins and an empty icon list.
                gameFieldPickItemInfos.Add(new GameFieldPickItemInfo(freeSpinsCount, goldenIconIds, itemInfo.itemId));
            }
            
            return new GameFieldPickBonusClickModel(
                BuildBonusFreeSpinsRewardDataDto(gameFieldPickItemInfos.Max(info => info.FreeSpinsCount), selectedItemIndex),
                BuildBonusGameFieldPickRewardDataDto(selectedItemIndex, gameFieldPickItemInfos),
                MiniGameClickState.Animation, selectedItemIndex, gameFieldPickItemInfos);
        }
        
        private BonusFreeSpinsRewardDataDto BuildBonusFreeSpinsRewardDataDto(int freeSpinsCount, int freeSpinMode)
        {
            return new BonusFreeSpinsRewardDataDto(_bonusGameData, freeSpinsCount, freeSpinMode, null);
        }

        private BonusGameFieldPickRewardDataDto BuildBonusGameFieldPickRewardDataDto(
            int selectedItemIndex, List<GameFieldPickItemInfo> gameFieldPickItems)
        {
            var bonusGameFieldPickInfos = new List<BonusGameFieldPickInfo>();

            foreach (var item in gameFieldPickItems)
            {
                // Sends item id plus one, so item 0 becomes 1, with the selected flag set where
                // the id equals the picked id.
                bonusGameFieldPickInfos.Add(new BonusGameFieldPickInfo(item.ItemId + 1, item.FreeSpinsCount, item.ItemId == selectedItemIndex, item.GoldenIconIds.ToArray()));
            }

            return new BonusGameFieldPickRewardDataDto(_bonusGameData, bonusGameFieldPickInfos);
        }
    }
}
