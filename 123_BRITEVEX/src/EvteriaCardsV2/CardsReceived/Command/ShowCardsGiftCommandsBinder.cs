/*
 * Binds the event bus command "ShowReceivedGiftedCards" in the "BRITEVEX.SlotoCardsV2" namespace
 * to ShowCardsGiftEventBusCommand.
 */
using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Command
{
    internal class ShowCardsGiftCommandsBinder : GenericCommandBinder
    {
        public ShowCardsGiftCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.SlotoCardsV2")
        {
            Bind("ShowReceivedGiftedCards").To<ShowCardsGiftEventBusCommand>().Build();
        }
    }
}
