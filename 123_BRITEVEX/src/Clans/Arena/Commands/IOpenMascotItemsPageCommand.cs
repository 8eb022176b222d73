/*
 * Declares a command that opens the mascot items page from a controller.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Clans.Arena.Commands
{
    public interface IOpenMascotItemsPageCommand
    {
        Task Execute(IControllerBase controller);
    }
}
