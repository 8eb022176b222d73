/*
 * Event-bus adapter bound to GetTradableInfo. The boolean parameter passes straight through as
 * withCardsInfo, and the resulting album array becomes Result.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Command
{
    internal class GetTradableInfoEventBusCommand : EventBusCommand<bool>
    {
        private readonly IGetTradableInfoCommand _command;
        
        public GetTradableInfoEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IGetTradableInfoCommand command)
            : base(responseWithTopic, busService)
        {
            _command = command;
        }

        protected override async Task ProcessCommand(bool param)
        {
            var result = await _command.Execute(param);
            Result = result;
        }
    }
}
