/*
 * Read-only wrapper around a list of cards; the list reference is stored as given, so its contents
 * are whatever the caller supplied.
 */
using System.Collections.Generic;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.Models
{
    internal class CardsModel
    {
        public readonly IReadOnlyList<CardModel> Cards;
        
        public CardsModel(IReadOnlyList<CardModel> cards)
        {
            Cards = cards;
        }
    }
}
