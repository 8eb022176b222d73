/*
 * A mutable item entry. EiffelTowerBonusInputProcessor also reads Id as the item widget's position
 * in its array.
 */
namespace BRITEVEX.EiffelTowerBonus.BonusGameContainer.Models
{
    public class ItemDto
    {
        public ItemState ItemState;
        public ItemWinType WinType;
        public long Multiplier;
        public bool Selected;
        public int Id;

        public ItemDto(int id)
        {
            // Only WinType is set explicitly; the other fields keep their defaults of 0, false, or
            // enum value 0.
            WinType = ItemWinType.None;
            Id = id;
        }
    }
}
