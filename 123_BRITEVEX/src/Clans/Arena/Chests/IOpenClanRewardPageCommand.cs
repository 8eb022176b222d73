/*
 * Opens the clan reward page for a chests model inside a content holder of a controller. The
 * optional dispose token defaults to CancellationToken.None and the token source to null.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.Clans.API.Chests.Model;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using System.Threading;

namespace BRITEVEX.Clans.Arena.Chests
{
    public interface IOpenClanRewardPageCommand
    {
        Task Execute(ClanChestsModel chestsModel,
                     ControllerBase controller,
                     ContainerNode contentHolder,
                     CancellationToken disposeToken = default(CancellationToken),
                     CancellationTokenSource tokenSource = null);
    }
}
