/*
 * Opens the clan arena on the player's own clan content by delegating to the shared internal open
 * command with the MyClan navigation type.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.Clans.API.Interfaces.Command;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Clans.Arena.Navigation.Controller;

namespace BRITEVEX.Clans.Arena.Commands
{
    public class OpenClanArenaCommand : IOpenClanArenaCommand
    {
        private readonly IOpenClanArenaInternalCommand _openClanArenaInternalCommand;

        public OpenClanArenaCommand(IOpenClanArenaInternalCommand openClanArenaInternalCommand)
        {
            _openClanArenaInternalCommand = openClanArenaInternalCommand;
        }

        public Task Execute(IControllerBase controller)
        {
            // No view context is passed, so the internal command falls back to the controller's
            // own.
            return _openClanArenaInternalCommand.Execute(controller, ClanNavigationType.MyClan);
        }
    }
}
