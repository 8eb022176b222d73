/*
 * Wires event-bus command names to handler classes when the binder is constructed; the base binder
 * gets the subscriber and the namespace that every binding made here falls under.
 */
using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Command
{
    public class CardsReceivedCommandsBinder : GenericCommandBinder
    {
        public CardsReceivedCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.SlotoCardsV2")
        {
            // Makes the "ShowCardsReceived" command under "BRITEVEX.SlotoCardsV2" run
            // ShowCardsReceivedEventBusCommand.
            Bind("ShowCardsReceived").To<ShowCardsReceivedEventBusCommand>().Build();
        }
    }
}
