/*
 * Connects the wild card show command to the event bus. The base class gets the response topic and
 * bus service, and ProcessCommand passes the context to the injected command and returns that
 * command's task as is.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.SlotoCardsV2.API.WildCard;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Command
{
	internal class ShowWildCardEventBusCommand : EventBusCommand<IShowWildCardContext>
	{
		private readonly IShowWildCardCommand _internalCommand;
		
		public ShowWildCardEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IShowWildCardCommand internalCommand) : base(responseWithTopic, busService)
		{
			_internalCommand = internalCommand;
		}

		protected override Task ProcessCommand(IShowWildCardContext param)
		{
			return _internalCommand.Execute(param);
		}
	}
}
