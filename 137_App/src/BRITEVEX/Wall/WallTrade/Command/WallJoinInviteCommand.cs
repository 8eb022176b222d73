// Invites a player in no clan to join one: opens the clan arena ("BRITEVEX.Clan"/"OpenClanArena") from the asking
// controller.
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.Clans.API.Events;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Wall.API.WallTrade;

namespace BRITEVEX.Wall.WallTrade.Command
{
    public class WallJoinInviteCommand : IWallJoinInviteCommand
    {
        private readonly GenericCommandProxy _commandProxy;

        public WallJoinInviteCommand(GenericCommandProxy commandProxy)
        {
            _commandProxy = commandProxy;
        }

        public Task Execute(ControllerBase controller) =>
            _commandProxy.Execute("BRITEVEX.Clan", ClanEventBusEvents.OpenClanArena, controller);
    }
}
