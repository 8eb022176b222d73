/*
 * Binds the "ShowHistory" command name, under the "BRITEVEX.SlotoCardsV2" prefix, to
 * ShowHistoryEventBusCommand on the given subscriber.
 */
using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.SlotoCardsV2.Album.History.Command
{
	internal sealed class CardsHistoryCommandsBinder : GenericCommandBinder
	{
		public CardsHistoryCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.SlotoCardsV2")
		{
			Bind("ShowHistory").To<ShowHistoryEventBusCommand>().Build();
		}
	}
}
