// Stand-in for the framework's store bonus promotion data (BRITEVEX.Promotions.Model): how much the promotion multiplies
// the store bonus by.
namespace BRITEVEX.Promotions.Model
{
    public class StoreBonusPromoData
    {
        public double multiplier;
    }
}
