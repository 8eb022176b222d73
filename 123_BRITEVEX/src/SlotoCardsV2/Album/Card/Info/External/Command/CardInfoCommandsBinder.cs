/*
 * Binds the ShowCardInfo command under the "BRITEVEX.SlotoCardsV2" name and routes it to
 * ShowCardInfoEventBusCommand.
 */
using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.External.Command {
    class CardInfoCommandsBinder : GenericCommandBinder{
        public CardInfoCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.SlotoCardsV2") {
            Bind("ShowCardInfo").To<ShowCardInfoEventBusCommand>().Build();
        }
    }
}
