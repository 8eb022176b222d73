/*
 * Adapts the show-card-info command to the event bus. The base class is given the response topic
 * and the bus service, and ProcessCommand hands the context to the injected command and returns
 * its task unchanged.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.SlotoCardsV2.API.Card.Info;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.External.Command {
    class ShowCardInfoEventBusCommand : EventBusCommand<IShowCardInfoContext> {
        private readonly IShowCardInfoCommand _internalCommand;
        
        public ShowCardInfoEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IShowCardInfoCommand internalCommand) : base(responseWithTopic, busService) {
            _internalCommand = internalCommand;
        }
        
        protected override Task ProcessCommand(IShowCardInfoContext context) {
            return _internalCommand.Execute(context);
        }
    }
}
