/*
 * Chooses the fresh start path when the bonus item info has neither restoring nor picked items,
 * each counting as absent when null or empty.
 */
using Monosyne.Ext;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MinigameCore.Contracts;

namespace BRITEVEX.Machines.Games.Game503.Bonus.Builders
{
    public class GetMeAStoryJPBonusStateStartPredicate : IMiniGameStatePredicate<CommonResponse>
    {
        public bool Evaluate(CommonResponse response)
        {
            return response.bonusItemInfo.restoringItems.IsNullOrEmpty()
                   && response.bonusItemInfo.pickedItems.IsNullOrEmpty();
        }
    }
}
