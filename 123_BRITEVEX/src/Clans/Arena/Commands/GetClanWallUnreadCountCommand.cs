/*
 * Asks the clans side for the clan wall unread counter over the event bus and turns cancellation
 * or a missing reply into a counter with an empty total.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using BRITEVEX.Clans.Arena.Contracts;

namespace BRITEVEX.Clans.Arena.Commands
{
    public class GetClanWallUnreadCountCommand : IGetClanWallUnreadCountCommand
    {
        private readonly IEventBusService _eventBus;

        public GetClanWallUnreadCountCommand(IEventBusService eventBus)
        {
            _eventBus = eventBus;
        }

        public async Task<ClanWallUnreadCounterDto> Execute(System.Threading.CancellationToken stopToken)
        {
            // The request goes to the "BRITEVEX.Clans" topic as "GetClanWallUnreadCount" and
            // carries no payload.
            var request =
                _eventBus.PublishRequest<ClanWallUnreadCounterDto>("BRITEVEX.Clans", "GetClanWallUnreadCount",
                    UnitSerializable.Nothing, stopToken);

            var response = await request.Task;

            // Callers always get a DTO back; an empty TotalUnreadCount stands for no answer.
            if (stopToken.IsCancellationRequested || request.IsCanceled || response == null)
            {
                return new ClanWallUnreadCounterDto {TotalUnreadCount = string.Empty};
            }

            return response;
        }
    }
}
