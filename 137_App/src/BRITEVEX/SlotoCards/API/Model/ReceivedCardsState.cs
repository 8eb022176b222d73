using System.Collections.Generic;

namespace BRITEVEX.SlotoCards.API.Model
{
    /// <summary>
    /// The received cards being shown to the player: those still being processed and those already processed.
    /// </summary>
    public class ReceivedCardsState
    {
        public ReceivedCardsState(IReadOnlyCollection<int> processingCards, IReadOnlyCollection<int> processedCards)
        {
            ProcessingCards = processingCards;
            ProcessedCards = processedCards;
        }

        public IReadOnlyCollection<int> ProcessingCards { get; }
        public IReadOnlyCollection<int> ProcessedCards { get; }
    }
}
