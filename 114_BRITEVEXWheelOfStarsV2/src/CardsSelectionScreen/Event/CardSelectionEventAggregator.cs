/*
 * Holds the card selection screen's event channels so that views and logic can publish and listen
 * without direct references to each other. Two channels carry the affected card's view data, one
 * carries batched amount data, and three are plain signals. The aggregator creates all six sources
 * itself and disposes them together.
 */
using Core.Events;

using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Event
{
    class CardSelectionEventAggregator: ICardSelectionEventAggregator
    {
        public EventSource<ICardViewData> CardSelected { get; } = new EventSource<ICardViewData>();

        public EventSource<ICardViewData> CardDeSelected { get; } = new EventSource<ICardViewData>();
        public EventSource<IBatchedAmountsViewData> SetBatchedAmounts { get; } = new EventSource<IBatchedAmountsViewData>();

        public EventSource ChooseForMeSelected { get; } = new EventSource();

        public EventSource ShowOnlySelectedClicked { get; } = new EventSource();

        public EventSource DeselectAllClicked { get; } = new EventSource();

        /// <summary>
        /// Disposes each of the six sources created in the property initializers, so the aggregator
        /// owns their lifetime and nothing should raise them after this call.
        /// </summary>
        public void Dispose()
        {
            CardSelected.Dispose();
            CardDeSelected.Dispose();
            ChooseForMeSelected.Dispose();
            SetBatchedAmounts.Dispose();
            ShowOnlySelectedClicked.Dispose();
            DeselectAllClicked.Dispose();
        }
    }
}
