// Stand-in for the framework's XP multiplier promotion data (BRITEVEX.Promotions.BonusPromotions.MultiplyXpData): the
// machines the promotion multiplies XP on.
namespace BRITEVEX.Promotions.BonusPromotions
{
    public class MultiplyXpData
    {
        public int[] machines;
    }
}
