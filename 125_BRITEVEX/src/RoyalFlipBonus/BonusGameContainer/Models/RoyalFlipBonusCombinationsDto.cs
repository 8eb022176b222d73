/*
 * Holds one combination: an item type, its multiplier value, a match count and an array of
 * features, all fixed at construction. The array is stored by reference, so its elements can still
 * be changed through it.
 */
using BonusGame.Api.Model.Dto.V1;

namespace BRITEVEX.RoyalFlipBonus.BonusGameContainer.Models
{
    public class RoyalFlipBonusCombinationsDto
    {
        public readonly int Id;
        public readonly ItemType ItemType;
        public readonly double MultiplierValue;
        public readonly int MatchCount;
        public readonly FeaturesDto[] Features;

        public RoyalFlipBonusCombinationsDto
            (int id, ItemType itemType, double multiplierValue, int matchCount, FeaturesDto[] features)
        {
            Id = id;
            this.ItemType = itemType;
            MultiplierValue = multiplierValue;
            MatchCount = matchCount;
            Features = features;
        }
    }
}
