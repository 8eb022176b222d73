/*
 * Immutable pair of a price type and an integer amount, both set once in the constructor.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Model.Models
{
    public class PriceModel
    {
        public readonly PriceType Type;
        public readonly int Amount;

        public PriceModel(PriceType type, int amount)
        {
            Type = type;
            Amount = amount;
        }
    }
}
