/*
 * Shows the stamp mini game popup in preview form for one stamp card. Execute turns the card model
 * into a reward model through the mini game model builder's preview method and wraps it in the
 * popup controller's parameters. The calling controller then creates the popup controller through
 * the controller factory and adds it using the overlay factory, view context and stop token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.StampCards.Controller;
using BRITEVEX.StampCards.Model;
using BRITEVEX.StampCards.Model.Builder;

namespace BRITEVEX.StampCards.FeatureInfo.Command
{
    public class StampMiniGameOpenPreviewCommand : IStampMiniGameOpenPreviewCommand
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IStampMiniGameModelBuilder _gameModelBuilder;

        public StampMiniGameOpenPreviewCommand(IControllerFactory controllerFactory, IOverlayFactory overlayFactory,
            IStampMiniGameModelBuilder gameModelBuilder)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
            _gameModelBuilder = gameModelBuilder;
        }

        public async Task Execute(IViewContext viewContext, CancellationToken stopToken, IControllerBase controller, StampCardModel cardModel)
        {
            // The preview reward model carries the card's stamp counts, stamp types, remaining
            // time and current mini game, with zero granted stamps and an empty game id.
            var rewardModel = _gameModelBuilder.BuildRewardModelForPreview(cardModel);
            var parameters = new StampCardsMiniGamePopupController.Parameters(rewardModel);
            // The lambda lets the controller factory build the popup controller with these
            // parameters.
            await controller.CreateAndAddController<StampCardsMiniGamePopupController, Unit>(_controllerFactory,
                _overlayFactory, f => f.CreateEx<StampCardsMiniGamePopupController>(parameters), viewContext: viewContext, stopToken:stopToken);
        }
    }
}
