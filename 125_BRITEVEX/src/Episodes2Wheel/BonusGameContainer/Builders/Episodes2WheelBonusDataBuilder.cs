/*
 * Turns bonus-game service responses into the start and click models. GetAllItems parses each
 * item's info, matches it to the first combination carrying its feature and keeps it only when
 * that combination has a recognised reward. Items are split into wheels by GroupId (1 outer, 0
 * inner), and selected items become an angle or a sector index on an eight-sector wheel. For a
 * click, the "GOODS" rewards of complete combinations are merged into one free spin reward built
 * with the BonusGameData given to the constructor.
 */
namespace BRITEVEX.Episodes2Wheel.BonusGameContainer.Builders
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;

    using global::BonusGame.Api.Model.Dto;
    using global::BonusGame.Api.Model.Dto.V1;

    using Models;

    using Core.Utils;

    using Linq.Extras;

    using MinigameCore.Contracts;
    using MinigameCore.Dto;

    using Newtonsoft.Json;

    using BRITEVEX.BonusGame.Common;

    using XLog;

    using GetMeAStoryMajorBonusConstants = global::BRITEVEX.GetMeAStoryMajorBonus.BonusGameContainer.GetMeAStoryMajorBonusConstants;

    using SF.Common.Logging;

    #endregion

    public class Episodes2WheelBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto,
                                                                        Episodes2WheelBonusStartModel, Episodes2WheelBonusClickModel>
    {
        /// <summary>
        /// Marks rewards that carry wheel data. It selects reward parsing in GetAllItems and
        /// filters which click rewards are merged.
        /// </summary>
        private const string RewardType = "GOODS";

        private static readonly Logger Log = LogManager.Default.GetLogger("Episodes2WheelBonusDataBuilder");

        private readonly BonusGameData _bonusGameData;

        public Episodes2WheelBonusDataBuilder(BonusGameData bonusGameData)
        {
            _bonusGameData = bonusGameData;
        }
        
        public Episodes2WheelBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            // Only roundId is read from the info JSON. A positive id means a round is already
            // running, which yields LoadedState; any other value yields NewState.
            var roundId = JsonConvert.DeserializeAnonymousType(response.info.ToString(), new
            {
                roundId = 0,
                spinsAmount = 0,
            }).roundId;
            var allItems = GetAllItems(response.items, response.combinations);
            var outerWheelItems = allItems.Where(i => i.GroupId == 1).ToList();
            var innerWheelItems = allItems.Where(i => i.GroupId == 0).ToList();
            var selectedItems = allItems.Where(i => i.Selected).ToList();

            // Both angles use eight sectors. The inner angle is negated, so the inner wheel is
            // rotated the opposite way from the outer one.
            var outerWheelAngle = GetWheelAngle(outerWheelItems, 8);
            var innerWheelAngle = -GetWheelAngle(innerWheelItems, 8);
            return new Episodes2WheelBonusStartModel(roundId > 0 ? MiniGameStartState.LoadedState : MiniGameStartState.NewState, outerWheelItems, innerWheelItems, selectedItems, outerWheelAngle, innerWheelAngle);
        }


        /// <summary>
        /// Items come from response.selectedItems, not the full item list. spinResult is taken from
        /// the first group-1 item and outerWheelResult from the first group-0 item, and each is -1
        /// when no such item exists.
        /// </summary>
        public Episodes2WheelBonusClickModel BuildClickDto(BonusGameApiPlayDto response, Episodes2WheelBonusStartModel bonusStartDto)
        {
            var allItems = GetAllItems(response.selectedItems, response.combinations);
            var spinResult = GetWheelSector(allItems.FirstOrDefault(i => i.GroupId == 1), 8);
            var outerWheelResult = GetWheelSector(allItems.FirstOrDefault(i => i.GroupId == 0), 8);
            var selectedItems = allItems.Where(i => i.Selected).ToList();
            // Starts at -1 so that, with no matching reward, the mode stays -1; a larger mode from
            // any reward replaces it.
            var fsMode = -1;
            var freespins = 0;
            var totalBetValue = 0D;
            var activeZones = Core.Utils.Array<int>.Empty;

            // Across all complete combinations and their "GOODS" rewards, fsMode and totalBetValue
            // keep the maximum seen and freespins is summed. For example, rewards (amount 5,
            // fsMode 1) and (amount 3, fsMode 2) give 8 free spins in mode 2.
            foreach (var combination in response.combinations.Where(dto => dto.complete).ToList())
            {
                foreach (var reward in combination.rewards.Where(dto => dto.type == RewardType).ToList())
                {
                    var infoDto = JsonConvert.DeserializeAnonymousType(reward.info.ToString(), new
                    {
                        totalBetValue = 0D,
                        fsMode = -1,
                        amount = 0,
                        activeZones = string.Empty,
                    });
                    fsMode = infoDto.fsMode > fsMode ? infoDto.fsMode : fsMode;
                    totalBetValue = infoDto.totalBetValue > totalBetValue ? infoDto.totalBetValue : totalBetValue;
                    freespins += infoDto.amount;
                    if (!infoDto.activeZones.IsNullOrEmpty())
                    {
                        // A comma-separated list such as "1,2,9" is parsed and only values in
                        // GameFields are kept. Each non-empty list replaces the previous one, so
                        // the last such reward wins.
                        activeZones = infoDto.activeZones.Split(',').Select(int.Parse).Where(field => GetMeAStoryMajorBonusConstants.GameFields.Contains(field)).ToArray();
                    }
                }
            }
            // gameOver picks GameOverState, otherwise FreeSpinState; the merged values go into a
            // ReplaceFreeSpins reward.
            return new Episodes2WheelBonusClickModel(response.gameOver ? MiniGameClickState.GameOverState : MiniGameClickState.FreeSpinState, spinResult, outerWheelResult, selectedItems, new BonusFreeSpinsRewardDataDto(_bonusGameData, 
                                                                                                                                                                                                                freespins,
                                                                                                                                                                                                                fsMode,
                                                                                                                                                                                                                activeZones,
                                                                                                                                                                                                                0,
                                                                                                                                                                                                                totalBetValue,
                                                                                                                                                                                                                BRITEVEX.BonusGame.Common.BonusFreeSpinsRewardDataTypes.ReplaceFreeSpins,
                                                                                                                                                                                                                0,
                                                                                                                                                                                                                null,
                                                                                                                                                                                                                totalBetValue,
                                                                                                                                                                                                                1));
        }
        
        /// <summary>
        /// Sector is ItemId modulo the sector count, so ItemId 11 on 8 sectors gives 3. A null item
        /// gives -1, and a negative ItemId would give a negative remainder under C# rules.
        /// </summary>
        private static int GetWheelSector(BonusItemDto selectedItem, int wheelSectorCount)
        {
            var spins = -1;
            if (selectedItem != null) spins = selectedItem.ItemId % wheelSectorCount;
            return spins;
        }

        /// <summary>
        /// Uses the first selected item. 360 / wheelSectorCount is integer division (45 for 8), and
        /// the result is 45 * (8 - sector) mod 360. For example, sector 3 gives 225 and sector 0
        /// gives 360 % 360 = 0. With no selected item the angle is 0.
        /// </summary>
        private static float GetWheelAngle(List<BonusItemDto> itemsOnWheel, int wheelSectorCount)
        {
            var angle = 0F;
            var firstOrDefault = itemsOnWheel.FirstOrDefault(i => i.Selected);
            if (firstOrDefault != null)
            {
                var itemId = firstOrDefault.ItemId % wheelSectorCount;
                angle = (360 / wheelSectorCount * (wheelSectorCount - itemId)) % 360;
            }
            
            return angle;
        }

        /// <summary>
        /// Items are kept in response order. One is dropped silently when its reward type is
        /// neither case, and dropped with an error log when no combination or reward matches. The
        /// result can therefore be shorter than the input, which shifts the indexes used for wheel
        /// labels.
        /// </summary>
        private static List<BonusItemDto> GetAllItems(ItemDto[] items, CombinationDto[] combinations)
        {
            var allItems = new List<BonusItemDto>();
            foreach (var itemDto in items)
            {
                var itemInfo = itemDto.info.ToObject<ItemInfoDto>();
                // Only the first combination listing the item's feature is used, so combination
                // order decides which reward applies.
                var combinationDto = combinations.FirstOrDefault(c => c.features.Any(f => f.id == itemInfo.Feature));
                var rewardDto = combinationDto?.rewards?.FirstOrDefault();
                if (rewardDto != null)
                {
                        switch (rewardDto.type)
                        {
                            case "VALUE_MODIFIER":
                                allItems.Add(new BonusItemDto(itemDto.itemId, itemInfo.Selected, itemInfo.GroupId, null));
                                break;
                            case RewardType:
                                var wheelInfo = rewardDto.info.ToObject<WheelDto>();
                                var rewardInfo = new BonusRewardDto(wheelInfo.TotalBeValue,wheelInfo.FeatureId, wheelInfo.FsMode, wheelInfo.Amount);
                                allItems.Add(new BonusItemDto(itemDto.itemId, itemInfo.Selected,itemInfo.GroupId, rewardInfo));
                                break;
                        }
                   
                }
                else
                {
                    Log.Error(LogCategory.Feature, "Wheel bonus - wrong response - bad items");
                }
                
            }
            return allItems;
        }
    }
}
