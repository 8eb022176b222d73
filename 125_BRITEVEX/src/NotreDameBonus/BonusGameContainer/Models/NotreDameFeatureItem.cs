/*
 * Describes one wheel item: its item id, the feature it maps to, the coin multiplier it adds and
 * the extra picks it grants, as read from the server's combinations.
 */
namespace BRITEVEX.NotreDameBonus.BonusGameContainer.Models
{
    public class NotreDameFeatureItem
    {
        public int Id;
        public int FeatureId;
        public double Multiplier;
        public int ExtraSpins;

        public NotreDameFeatureItem(int id, int featureId, double multiplier, int extraSpins)
        {
            Id = id;
            FeatureId = featureId;
            Multiplier = multiplier;
            ExtraSpins = extraSpins;
        }
    }
}
