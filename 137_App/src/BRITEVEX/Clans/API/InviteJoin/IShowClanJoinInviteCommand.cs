// Shows the clan join invitation as a child of the given controller (isProgressMapTxt picks the progress map's text).
using System.Threading.Tasks;
using Core;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Clans.API.InviteJoin
{
    public interface IShowClanJoinInviteCommand
    {
        Task<OperationResult<Monosyne.Unit>> Execute(IControllerBase controller, bool isProgressMapTxt);
    }
}
