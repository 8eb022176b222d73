using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Command
{
	internal class WildCardCommandsBinder : GenericCommandBinder
	{
		public WildCardCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.SlotoCardsV2")
		{
			// Registers the command under the "BRITEVEX.SlotoCardsV2" prefix with the name
			// "ShowWildCard".
			Bind("ShowWildCard").To<ShowWildCardEventBusCommand>().Build();
		}
	}
}
