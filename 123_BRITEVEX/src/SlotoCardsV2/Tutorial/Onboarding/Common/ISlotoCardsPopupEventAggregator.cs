/*
 * Event sources for popups opening, which carry event data, and for popups closing, which carry
 * only the popup type.
 */
using Core.Events;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Model;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common
{
    public interface ISlotoCardsPopupEventAggregator
    {
        EventSource<SlotoCardsPopupEventData> PopupOpen { get; }

        EventSource<SlotoCardsPopupType> PopupClose { get; }
    }
}
