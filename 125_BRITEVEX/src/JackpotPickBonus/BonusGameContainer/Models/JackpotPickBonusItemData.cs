/*
 * One pickable item. ItemId forms its scene object name as "item_" plus the id, IsSelected marks
 * an earlier pick, and ItemCombinationInfo carries its prize.
 */
namespace BRITEVEX.JackpotPickBonus.BonusGameContainer.Models
{
    public class JackpotPickBonusItemData
    {
        public int ItemId;
        public bool IsSelected;
        public JackpotPickBonusItemCombinationInfo ItemCombinationInfo;
        
        public JackpotPickBonusItemData(int itemId, bool isSelected, JackpotPickBonusItemCombinationInfo itemCombinationInfo)
        {
            ItemId = itemId;
            IsSelected = isSelected;
            ItemCombinationInfo = itemCombinationInfo;
        }
    }
}
