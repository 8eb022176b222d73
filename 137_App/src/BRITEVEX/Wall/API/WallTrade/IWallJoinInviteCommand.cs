// Invites a player in no clan to join one (the clan arena opened from the asking feature's controller), for the
// wall trade's asks.
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Wall.API.WallTrade
{
    public interface IWallJoinInviteCommand
    {
        Task Execute(ControllerBase controller);
    }
}
