/*
 * Registers three command names under the base scope string, each bound to an event-bus command
 * type. Each Build call completes its binding, so constructing the binder with a subscriber is all
 * the wiring needed.
 */
using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Command
{
    /// <summary>
    /// Maps event-bus command names in the BRITEVEX.SlotoCardsV2 scope to their handlers.
    /// </summary>
    internal class CardsSendGiftCommandsBinder : GenericCommandBinder
    {
        public CardsSendGiftCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.SlotoCardsV2")
        {
            Bind("ShowCardsDuplicatesForGift").To<ShowCardsGiftDuplicatesEventBusCommand>().Build();
            Bind("GetTradableInfo").To<GetTradableInfoEventBusCommand>().Build();
            Bind("CheckGiftCardLimit").To<CheckGiftCardLimitEventBusCommand>().Build();
        }
    }
}
