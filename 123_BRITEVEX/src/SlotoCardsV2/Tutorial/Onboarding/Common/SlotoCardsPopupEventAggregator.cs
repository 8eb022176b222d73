/*
 * Owns one open-event source carrying popup data and one close-event source carrying only the
 * popup type; the state provider subscribes to both.
 */
using Core.Events;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Model;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common
{
    public class SlotoCardsPopupEventAggregator : ISlotoCardsPopupEventAggregator
    {
        public SlotoCardsPopupEventAggregator()
        {
            PopupOpen = new EventSource<SlotoCardsPopupEventData>();
            PopupClose = new EventSource<SlotoCardsPopupType>();
        }

        public EventSource<SlotoCardsPopupEventData> PopupOpen { get; }
        
        public EventSource<SlotoCardsPopupType> PopupClose { get; }
    }
}
