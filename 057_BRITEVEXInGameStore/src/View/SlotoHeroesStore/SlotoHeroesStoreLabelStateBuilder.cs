/*
 * Picks the label state name for one opened loot box item, with later checks overriding earlier
 * ones. A completed page beats the duplicate meter, which beats "new". For example, isNew and
 * isCompletePage both true with pageId 2 give "page_2_completed"; with no flag set the result is
 * "default".
 */
using BRITEVEX.InGameStore.View.LootBox;

namespace BRITEVEX.InGameStore.View.SlotoHeroesStore
{
    public class SlotoHeroesStoreLabelStateBuilder : ILootBoxItemLabelStateBuilder
    {
        public string GetLabelState(bool isExtra, bool isNew, bool isCompletePage,
            bool plusFreeSpin, bool isDuplicate, int pageId = 0)
        {
            string newState = "default";
            if (isNew)
                newState = "new";
            if (plusFreeSpin)
                newState = $"page_{pageId}_duplicate_meter";
            if (isCompletePage)
                newState = $"page_{pageId}_completed";
            return newState;
        }
    }
}
