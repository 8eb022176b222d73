/*
 * Declares a command that opens the clan arena searching popup from a controller.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Clans.Arena.Interfaces.Command
{
    public interface IOpenClanArenaSearchingPopupCommand
    {
        Task Execute(ControllerBase controller);
    }
}
