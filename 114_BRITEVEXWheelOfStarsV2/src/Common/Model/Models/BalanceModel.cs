/*
 * Wraps the price array built from balance DTOs and stores the array reference as given.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Model.Models
{
    internal class BalanceModel
    {
        public readonly PriceModel[] Balance;

        public BalanceModel(PriceModel[] balance)
        {
            Balance = balance;
        }
    }
}
