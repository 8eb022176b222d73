/*
 * Converts booster-bonus server responses into start and click models. GetAllItems parses each
 * item's JSON info, finds the first combination that lists the item's feature id, and turns that
 * combination's first reward into a BoosterItemDto: either a multiplier item or a booster-win item
 * carrying its reward. BuildStartDto splits the items by group id into the static wheel (0), the
 * bonus game reel (1) and the booster reel (2), and derives their stop angles from the selected
 * item. BuildClickDto reads round 0 as the spin that picks both wheel sectors, and any later round
 * as one pick on the group 2 reel.
 */
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto.V1;
using JsonParser.Implementation;
using SF.Common.Logging;
using BRITEVEX.BoosterBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using XLog;

namespace BRITEVEX.BoosterBonus.BonusGameContainer.Builders
{
    public class BoosterBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, BoosterBonusStartModel,
        BoosterBonusClickModel>
    {
        /// <summary>
        /// Both wheels have eight sectors, and an item's sector is its ItemId modulo this count.
        /// </summary>
        private const int WheelSectorCount = 8;

        private static readonly Logger Log = LogManager.Default.GetLogger("BoosterBonusDataBuilder");

        public BoosterBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            var info = JsonConvert.DeserializeAnonymousType(response.info.ToString(), new {roundId = 0, picksLeft = 0});
            var roundId = info.roundId;
            var picksLeft = info.picksLeft;
            var items = GetAllItems(response.items, response.combinations);
            // The group ids 0, 1 and 2 split the items; an item with any other group id ends up in
            // none of the three lists.
            var staticWheelItems = items.Where(i => i.GroupId == 0).ToList();
            var bonusGameReelItems = items.Where(i => i.GroupId == 1).ToList();
            var boosterReelItems = items.Where(i => i.GroupId == 2).ToList();
            // The angle comes from the first item flagged Selected; with none, the angle is 0.
            var wheelAngle = GetWheelAngle(staticWheelItems, WheelSectorCount);
            //should be clockwise
            var reelStopAngle = -GetWheelAngle(bonusGameReelItems, WheelSectorCount);
            // Same rule as the V2 start model: a roundId above zero resumes, and zero or below
            // starts.
            var startState = roundId > 0 ? MiniGameStartState.Resume : MiniGameStartState.Start;
            return new BoosterBonusStartModel(startState, roundId, picksLeft, staticWheelItems,
                bonusGameReelItems, boosterReelItems, wheelAngle, reelStopAngle);
        }

        public BoosterBonusClickModel BuildClickDto(BonusGameApiPlayDto response, BoosterBonusStartModel bonusStartDto)
        {
            var roundId = response.roundId;
            var items = GetAllItems(response.selectedItems, response.combinations);

            // -1 and null mark the fields a round does not fill: round 0 fills the two sectors and
            // the group 2 list, and other rounds fill the reel item id and the booster reward.
            var bonusGameWheelSector = -1;
            var boosterWheelSector = -1;
            var bonusGameReelItemId = -1;
            List<BoosterItemDto> boosterWheelItems = null;
            BoosterRewardDto boosterReward = null;
            if (roundId == 0)
            {
                //round 0 is selected when bonus is started (on turning button) and contains selected item ids  for both wheels  
                bonusGameWheelSector = GetWheelSector(
                    items.FirstOrDefault(i => i.GroupId == 0),
                    WheelSectorCount);

                // The first group 1 item sets boosterWheelSector, and a missing item leaves -1
                // through GetWheelSector.
                boosterWheelSector = GetWheelSector(
                    items.FirstOrDefault(i => i.GroupId == 1),
                    WheelSectorCount);

                boosterWheelItems = items.Where(i => i.GroupId == 2).ToList();
            }
            else
            {
                //for any other rounds data contains only items for second reel (group 2)
                var item = items.
                    FirstOrDefault(i => i.GroupId == 2);
                // Without a group 2 item the id stays -1 and the reward stays null, and only an
                // error is logged.
                if (item != null)
                {
                    bonusGameReelItemId = item.ItemId;
                    boosterReward = item.BoosterReward;
                }
                else
                {
                    Log.Error(LogCategory.Feature, @"Booster bonus - wrong response for last round");
                }
            }
           

            var clickState = response.gameOver ? MiniGameClickState.Last : MiniGameClickState.ClickThrough;
            return new BoosterBonusClickModel(clickState, roundId, bonusGameWheelSector, boosterWheelSector, boosterWheelItems,
                bonusGameReelItemId, boosterReward);
        }

        private static int GetWheelSector(BoosterItemDto selectedItem, int wheelSectorCount)
        {
            var wheelSector = -1;
            if (selectedItem != null)
            {
                wheelSector = selectedItem.ItemId%wheelSectorCount;
            }
            return wheelSector;
        }

        private static float GetWheelAngle(List<BoosterItemDto> itemsOnWheel, int wheelSectorCount)
        {
            var wheelAngle = 0f;
            var item = itemsOnWheel.FirstOrDefault(i => i.Selected);
            if (item != null)
            {
                //sector on the wheel (not absolute)
                var selectedWheelSector = item.ItemId%wheelSectorCount;
                // Integer arithmetic, evaluated left to right: with 8 sectors and ItemId 11 the
                // sector is 3, so 360/8 = 45, 45 * 5 = 225 and 225 % 360 = 225, while sector 0
                // gives 360 % 360 = 0. A count that does not divide 360 truncates, e.g. 360/7 =
                // 51.
                wheelAngle = 360/wheelSectorCount*(wheelSectorCount - selectedWheelSector)%360;
            }
            return wheelAngle;
        }

        private static List<BoosterItemDto> GetAllItems(ItemDto[] items, CombinationDto[] combinations)
        {
            var boosterBonusItems = new List<BoosterItemDto>();
            // The output keeps input order, but an item without a reward is skipped with an error
            // log, and a reward type other than VALUE_MODIFIER or GOODS is dropped silently.
            foreach (var item in items)
            {
                var itemInfo = JsonConvert.DeserializeAnonymousType(item.info.ToString(),
                    //default item active state is "true" so if we have no "active" field we assume that item is active
                    new {active = true, feature = 0, selected = false, groupId = 0});
                // The first combination whose features contain an id equal to the item's feature
                // wins; comb is null when none does.
                var  comb = combinations.FirstOrDefault(c => c.features.Any(f => f.id == itemInfo.feature));
                // Only the first reward counts; an empty rewards array is logged below.
                var reward = comb?.rewards?.FirstOrDefault();
                if (reward != null)
                {
                    switch (reward.type)
                    {
                        case @"VALUE_MODIFIER":
                            {
                                //multiplier without booster
                                var multiplierValue = reward.value;
                                boosterBonusItems.Add(new BoosterItemDto(item.itemId, itemInfo.active, itemInfo.feature, itemInfo.selected,
                                    itemInfo.groupId, multiplierValue));
                            }
                            break;
                        case @"GOODS":
                            {
                                //booster win
                                var boosterWinInfo = JsonConvert.DeserializeAnonymousType(reward.info.ToString(),
                                    new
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

                                // When featureModeInfo is null, boosterId and boosterValue both
                                // fall back to -1.
                                var boosterId =  boosterWinInfo.featureModeInfo?.boosterId ?? -1;
                                var boosterReward = new BoosterRewardDto(boosterWinInfo.totalBet,
                                        boosterWinInfo.machineId, boosterWinInfo.spinLimit,  boosterId,
                                        boosterWinInfo.featureModeInfo?.boosterValue ?? -1);
                                //value = -1 mean booster win item, actual booster reward is stored in 'BoosterReward'
                                boosterBonusItems.Add(new BoosterItemDto(item.itemId, itemInfo.active, itemInfo.feature, itemInfo.selected,
                                    itemInfo.groupId, -1, boosterReward));
                            }
                            break;
                    }

                }
                else
                {
                    Log.Error(LogCategory.Feature, @"Booster bonus - wrong response - bad items");
                }
            }
            return boosterBonusItems;
        }
    }
}
