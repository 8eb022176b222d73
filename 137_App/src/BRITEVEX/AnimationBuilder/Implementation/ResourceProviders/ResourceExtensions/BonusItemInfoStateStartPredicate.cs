// Stand-in written from the program's callers: BRITEVEX.AnimationBuilder.Implementation.ResourceProviders.ResourceExtensions.BonusItemInfoStateStartPredicate is used here but not held by this program.
// The dice bonus's start predicate: a first start's answer lists neither restoring nor picked bonus items (503's
// GetMeAStoryJPBonusStateStartPredicate; the dice's restoring items are a continued round's, DiceBonusGameDataBuilder).
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MinigameCore.Contracts;
using Monosyne.Ext;

namespace BRITEVEX.AnimationBuilder.Implementation.ResourceProviders.ResourceExtensions
{
    public partial class BonusItemInfoStateStartPredicate : IMiniGameStatePredicate<CommonResponse>
    {
        public bool Evaluate(CommonResponse response) =>
            response.bonusItemInfo.restoringItems.IsNullOrEmpty() && response.bonusItemInfo.pickedItems.IsNullOrEmpty();
    }
}
