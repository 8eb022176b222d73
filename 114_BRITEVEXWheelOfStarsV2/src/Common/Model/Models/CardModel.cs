/*
 * Immutable card record whose fields are set once in the constructor; the price array reference is
 * stored as passed, so it is shared with the caller.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Model.Models
{
    internal class CardModel
    {
        public readonly int Id;
        public readonly int Amount;
        /// <summary>
        /// Kept apart from Amount; the constructor takes it third, right after amount.
        /// </summary>
        public readonly int ChooseForMeAmount;
        public readonly int Rarity;
        public readonly string Type;
        public readonly PriceModel[] Price;

        public CardModel(int id, int amount,int chooseForMeAmount, int rarity, string type, PriceModel[] price)
        {
            Id = id;
            Amount = amount;
            ChooseForMeAmount = chooseForMeAmount;
            Rarity = rarity;
            Type = type;
            Price = price;
        }
    }
}
