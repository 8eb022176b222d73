/*
 * Prepares card data: it reassigns card values for a fresh round and keeps a running list of
 * picked cards across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;
using SF.Common.Utils;
using BRITEVEX.MacauBonus.BonusGameContainer.Models;

namespace BRITEVEX.MacauBonus.BonusGameContainer.Builders
{
    public class MacauBonusCardsDataBuilder
    {
        readonly Random _random;
        readonly List<MacauBonusCard> _selectedCards = new List<MacauBonusCard>();

        public MacauBonusCardsDataBuilder(Random random)
        {
            _random = random;
        }

        /// <summary>
        /// Values are permuted with the injected Random and written back by index, so each card
        /// keeps its Id but takes another card's value.
        /// </summary>
        public void ShuffleCards(MacauBonusCard[] cards)
        {
            var cardValues = cards.Select(c => c.CardValue).ToArray();
            cardValues.Shuffle(_random);
            cards.Each((c, index) => { c.CardValue = cardValues[index]; });
        }

        /// <summary>
        /// Adds this response's picks to the list and returns a copy. The list is cleared after
        /// copying when picksLeft is 0, so picking A and then B with none left returns [A], then
        /// [A, B].
        /// </summary>
        public MacauBonusCard[] GetOpenedCards(MacauBonusCard[] cards, int picksLeft)
        {
            _selectedCards.AddRange(cards.Where(c => c.Selected));
            var result = _selectedCards.ToArray();
            if (picksLeft == 0)
            {
                _selectedCards.Clear();
            }
            return result;
        }
    }
}
