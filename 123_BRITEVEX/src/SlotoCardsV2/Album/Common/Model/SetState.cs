/*
 * Holds a set's config, its card states and how many cards are still available. Update merges a
 * newer SetState card by card.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Model
{
    public class SetState
    {
        public SetState(SetConfig config, IEnumerable<CardState> cards, int availableCount)
        {
            Config = config;
            Cards = cards;
            AvailableCount = availableCount;
        }

        public int Id => Config.Id;
        public SetConfig Config { get; }
        public IEnumerable<CardState> Cards { get; }
        public int AvailableCount { get; private set; }
        /// <summary>
        /// The set counts as finished only when AvailableCount is exactly 0.
        /// </summary>
        public bool Finished => AvailableCount == 0;

        public bool Update(SetState newState)
        {
            var isUpdated = false;
            if (AvailableCount != newState.AvailableCount)
            {
                AvailableCount = newState.AvailableCount;
                isUpdated = true;
            }
            foreach (var cardState in Cards)
            {
                var otherCard = newState.GetCard(cardState.Id);
                // Cards missing from the new state keep their current values.
                if (otherCard != null)
                {
                    // The card update runs first so that every card is updated, and any single
                    // change makes the result true.
                    isUpdated = cardState.Update(otherCard) || isUpdated;
                }
            }

            return isUpdated;
        }

        private CardState GetCard(int id)
        {
            return Cards.FirstOrDefault(c => c.Id == id);
        }
    }
}
