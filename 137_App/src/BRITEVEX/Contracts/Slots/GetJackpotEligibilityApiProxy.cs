// Written from the program's callers: BRITEVEX.Contracts.Slots.GetJackpotEligibilityApiProxy sends the jackpots'
// "GetJackpotEligibility" command over the bus with the slot's state and gives its answer (the jackpot, bet and status).
using System.Collections.Generic;
using BRITEVEX.Jackpot.API.Dto;
using BRITEVEX.Jackpot.API.Parameters;
using EventBus;
using EventBus.Extensions.Commands;
using EventBus.Extensions.RemoteApi;

namespace BRITEVEX.Contracts.Slots
{
    public partial class GetJackpotEligibilityApiProxy : EventBusCommandsProxy<JackpotStartGameParams, JackpotEligibilityScreenModel>
    {
        public GetJackpotEligibilityApiProxy(IEventBusService busService, IEnumerable<IEventBusCommandsBinder> bindings,
            IEventBusCommandsFactory factory, EventBusProxyStorage storage)
            : base(busService, bindings, factory, storage)
        {
        }
    }
}
