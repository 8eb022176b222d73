// The program's own contract: the command that opens the clan arena on its wall over a controller (123's
// OpenClanWallCommand; run on "BRITEVEX.Clans"/"OpenClanWall").
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Clans.API.Interfaces.Command
{
    public interface IOpenClanWallCommand
    {
        Task Execute(IControllerBase controller);
    }
}
