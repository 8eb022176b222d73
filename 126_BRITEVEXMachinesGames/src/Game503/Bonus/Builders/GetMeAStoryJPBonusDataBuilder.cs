/*
 * Turns a server CommonResponse into the models the action builder plays. The start model carries
 * the provider's start state, the items to restore and the pick count. The click model adds the
 * picked items as a tree for the breadth-first reveal, their Ids, the dimmed items and the total
 * win.
 */
using System.Linq;
using Core.Utils;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.GameNRE.Model.Data;
using BRITEVEX.Machines.Games.Game503.Bonus.Dto;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame.Bonus;
using BRITEVEX.MinigameCore.Contracts;

namespace BRITEVEX.Machines.Games.Game503.Bonus.Builders
{
    public class
        GetMeAStoryJPBonusDataBuilder : IMinigameDataBuilder<CommonResponse, CommonResponse,
            GetMeAStoryJPBonusStartModel, GetMeAStoryJPBonusClickModel>
    {
        private readonly MiniGameDefaultBonusStateProvider _provider;

        public GetMeAStoryJPBonusDataBuilder(MiniGameDefaultBonusStateProvider provider)
        {
            _provider = provider;
        }

        public GetMeAStoryJPBonusStartModel BuildStartDto(CommonResponse response)
        {
            // A missing restoringItems list becomes an empty array, so the restore animation can
            // loop over it without a null check.
            return new GetMeAStoryJPBonusStartModel(_provider.GetStartState(response),
                response.bonusItemInfo.restoringItems ?? Array<PrizeItem>.Empty,
                response.bonusMaxLevel, IsLastPick(response.bonusMaxLevel));
        }

        public GetMeAStoryJPBonusClickModel BuildClickDto(CommonResponse response,
            GetMeAStoryJPBonusStartModel startDto)
        {
            var pickedItems = response.bonusItemInfo.pickedItems;
            var pickedItemIds = response.bonusItemInfo.pickedItems.Select(item => item.Id).ToArray();
            var currentItem = new BonusPickItemInfoTree(pickedItems);

            var dimmedItems = response.bonusItemInfo.dimmedItems;
            return new GetMeAStoryJPBonusClickModel(_provider.GetClickState(response),
                pickedItemIds, currentItem, dimmedItems,
                response.bonusMaxLevel, IsLastPick(response.bonusMaxLevel), response.totalWin);
        }

        /// <summary>
        /// Only exactly one remaining pick counts as the last; 0 and 2 both give false.
        /// </summary>
        private static bool IsLastPick(int pickCount)
        {
            return pickCount == 1;
        }
    }
}
