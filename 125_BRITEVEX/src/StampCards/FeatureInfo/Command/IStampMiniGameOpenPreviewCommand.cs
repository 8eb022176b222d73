/*
 * Command contract that opens a mini-game preview, taking a view context, a stop token, the
 * calling controller and a stamp card model.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.StampCards.Model;

namespace BRITEVEX.StampCards.FeatureInfo.Command
{
    public interface IStampMiniGameOpenPreviewCommand
    {

        Task Execute(IViewContext viewContext, CancellationToken stopToken, IControllerBase controller, StampCardModel cardModel);
    }
}
