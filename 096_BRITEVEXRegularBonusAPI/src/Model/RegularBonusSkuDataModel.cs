/*
 * Holds one read-only amount for a single SKU entry of a regular bonus.
 */
namespace BRITEVEX.RegularBonus.API.Model
{
    public class RegularBonusSkuDataModel
    {
        public readonly double Amount;

        public RegularBonusSkuDataModel(double amount)
        {
            Amount = amount;
        }
    }
}
