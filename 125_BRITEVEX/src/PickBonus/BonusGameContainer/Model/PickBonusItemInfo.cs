/*
 * One bonus item as built from the server response: its id, win type, win value (0 for pirate
 * types), and whether it is flagged selected.
 */
namespace BRITEVEX.PickBonus.BonusGameContainer.Model
{
    public class PickBonusItemInfo
    {
        public readonly int ItemId;
        public readonly string WinType;
        public readonly double WinValue;
        public readonly bool IsSelected;


        public PickBonusItemInfo(int itemId, string winType, double winValue, bool isSelected)
        {
            ItemId = itemId;
            WinType = winType;
            WinValue = winValue;
            IsSelected = isSelected;
        }
    }
}
