// The program's own contract: the command that opens the clans arena over a controller (the level map's clan reward).
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Clans.API.Interfaces.Command
{
    public interface IOpenClanArenaCommand
    {
        Task Execute(IControllerBase controller);
    }
}
