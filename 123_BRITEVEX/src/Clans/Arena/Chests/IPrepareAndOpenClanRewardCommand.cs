/*
 * Prepares and opens the clan reward for a controller, with an optional view context that defaults
 * to null.
 */
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using System.Threading.Tasks;

namespace BRITEVEX.Clans.Arena.Chests
{
    public interface IPrepareAndOpenClanRewardCommand
    {
        Task Execute(ControllerBase controller,
                     IViewContext viewContext = null);
    }
}
