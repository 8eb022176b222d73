using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Wall.API.WallTrade.Models;

namespace BRITEVEX.Wall.API.WallTrade
{
    /// <summary>
    /// Opens a feature's own "ask the clan" screen from the clan wall; the wall picks the command by its Feature.
    /// </summary>
    public interface IOpenWallFeatureAskScreenCommand : IWallTradeFeatureProvider
    {
        Task Execute(IFeatureAskModelInfo featureAskModelInfo, ControllerBase controller, IViewContext viewContext);
    }
}
