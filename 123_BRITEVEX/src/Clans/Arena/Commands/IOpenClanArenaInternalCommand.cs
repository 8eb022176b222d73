/*
 * Declares a command that opens the clan arena from a controller at a chosen navigation section.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Clans.Arena.Navigation;

namespace BRITEVEX.Clans.Arena.Commands
{
    public interface IOpenClanArenaInternalCommand
    {
        /// <summary>
        /// The view context is optional and is null when the caller leaves it out.
        /// </summary>
        Task Execute(IControllerBase controller, ClanNavigationType beginLobbyContent, IViewContext viewContext = null);
    }
}
