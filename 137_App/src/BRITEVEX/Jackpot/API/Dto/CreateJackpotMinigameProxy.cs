// Written from the program's callers: BRITEVEX.Jackpot.API.Dto.CreateJackpotMinigameProxy sends the jackpots'
// "CreateJackpotMinigame" command over the bus and gives its reply: the mini-game's creation (its server answer to come)
// and the jackpot's kind, or none for a game without a jackpot shown.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Jackpot.API.Model;
using EventBus;
using EventBus.Extensions.Commands;
using EventBus.Extensions.RemoteApi;

namespace BRITEVEX.Jackpot.API.Dto
{
    public partial class CreateJackpotMinigameProxy : EventBusCommandsProxy<Tuple<Task<JackpotCreateMinigameResponse>, JackpotKind>, CreateJackpotMinigameCommandParameters>
    {
        public CreateJackpotMinigameProxy(IEventBusService busService, IEnumerable<IEventBusCommandsBinder> bindings,
            IEventBusCommandsFactory factory, EventBusProxyStorage storage)
            : base(busService, bindings, factory, storage)
        {
        }
    }
}
