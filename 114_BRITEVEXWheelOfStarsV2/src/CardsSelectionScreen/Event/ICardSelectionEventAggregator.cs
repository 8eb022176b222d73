/*
 * Shared events of the cards selection screen. Card selection and deselection carry the card's
 * view data, and batched amounts carry star and superstar totals. Choose-for-me,
 * show-only-selected and deselect-all carry no data.
 */
using Core.Events;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Event
{
    internal interface ICardSelectionEventAggregator
    {
        EventSource<ICardViewData>  CardSelected           { get; }
        EventSource<ICardViewData>  CardDeSelected         { get; }
        EventSource<IBatchedAmountsViewData>  SetBatchedAmounts      { get; }
        EventSource                 ChooseForMeSelected    { get; }
        EventSource                 ShowOnlySelectedClicked { get; }
        EventSource                 DeselectAllClicked  { get; }
    }
}
