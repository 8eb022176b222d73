/*
 * Collects a wall bonus asynchronously for the given model, taking a cancellation token, a view
 * context and a node that holds the animation.
 */
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Dto;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SF.Common.UI;
using System.Threading;

namespace BRITEVEX.Wall.Main.Command
{
    public interface IWallCollectBonusCommand
    {
        Task Execute(WallBonusMessageModel model, CancellationToken stopToken, IViewContext viewContext,
            ControlNode animationContainer);
    }
}
