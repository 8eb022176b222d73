/*
 * Describes one cell of the grid. Id is fixed at construction, while the multiplier, selection
 * flag, feature id and win type stay mutable, and WinType starts as None.
 */
namespace BRITEVEX.RoyalFlipBonus.BonusGameContainer.Models
{
    public class RoyalFlipBonusItemDto
    {
        public readonly int Id;

        public double MultiplierValue;

        public bool Selected;

        public int FeatureId;

        public ItemType WinType = ItemType.None;

        public RoyalFlipBonusItemDto(int id)
        {
            Id = id;
        }
    }
}
