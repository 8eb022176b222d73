// Written from the program's callers: BRITEVEX.Jackpot.API.Events.RunJackpotMinigameProxy sends the jackpots' "RunJackpotMinigame"
// command over the bus and ends when the command has run.
using System.Collections.Generic;
using BRITEVEX.Jackpot.API.Parameters;
using EventBus;
using EventBus.Extensions.Commands;
using EventBus.Extensions.RemoteApi;

namespace BRITEVEX.Jackpot.API.Events
{
    public partial class RunJackpotMinigameProxy : EventBusCommandsProxy<object, RunJackpotCommandParams>
    {
        public RunJackpotMinigameProxy(IEventBusService busService, IEnumerable<IEventBusCommandsBinder> bindings,
            IEventBusCommandsFactory factory, EventBusProxyStorage storage)
            : base(busService, bindings, factory, storage)
        {
        }
    }
}
