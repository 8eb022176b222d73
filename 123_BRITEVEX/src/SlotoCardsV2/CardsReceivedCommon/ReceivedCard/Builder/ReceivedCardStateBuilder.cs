/*
 * Copies card states into received-card states. Each copy has its count set to one, and a copy is
 * marked new when its id is in the supplied new-card ids. MakeAllCardsNew marks every copy as new.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.ReceivedCard.Builder
{
    internal class ReceivedCardStateBuilder : IReceivedCardStateBuilder
    {
        private const int ReceivedCardCount = 1;

        public IEnumerable<CardState> CreateReceivedCardStates(IEnumerable<CardState> cardStates, int[] newCards)
        {
            // A null or empty input is returned as is, not as a new empty sequence.
            if (cardStates == null || !cardStates.Any())
                return cardStates;

            // The working copy gives up each id as it is matched, so each listed id marks only one
            // card. For example, newCards [5] with two cards of id 5 marks only the first as new,
            // while [5, 5] marks both.
            List<int> newCardsList = newCards == null ? new List<int>() : newCards.ToList();
            // Select is lazy, so matching happens only while the caller enumerates the result.
            return cardStates.Select(x =>
            {
                bool cardNew = newCardsList.Contains(x.Id);
                if (cardNew) 
                    newCardsList.Remove(x.Id);
                return CreateReceivedCardStates(x, cardNew);
            });
        }

        public IEnumerable<CardState> MakeAllCardsNew(IEnumerable<CardState> cardStates)
        {
            return cardStates.Select(x => CreateReceivedCardStates(x, true));
        }

        private CardState CreateReceivedCardStates(CardState original, bool isNew)
        {
            // The original count is discarded and replaced by ReceivedCardCount. Config, shiny
            // info and external type are carried over.
            return new CardState(original.Config, ReceivedCardCount, isNew, original.ShinyVersionInfo, original.ExternalCardType);
        }
    }
}
