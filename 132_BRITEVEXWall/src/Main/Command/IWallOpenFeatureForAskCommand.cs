/*
 * Opens the feature described by a feature-ask model asynchronously, given the calling controller
 * and a view context.
 */
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.API.WallTrade.Models;
using System.Threading.Tasks;

namespace BRITEVEX.Wall.Main.Command
{
    public interface IWallOpenFeatureForAskCommand
    {
        Task Execute(IFeatureAskModelInfo featureAskModelInfo, ControllerBase controller, IViewContext viewContext);
    }
}
