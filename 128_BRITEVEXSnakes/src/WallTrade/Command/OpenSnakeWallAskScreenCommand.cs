/*
 * Runs the snakes wall trade ask. While an overlay is shown it asks the ask service for the dice
 * roll item, then shows a generic error popup if the reply is empty, one of the known error
 * models, or has no next-ask time. The constructor binds the ask service to the snl feature, so
 * this happens before any Execute call.
 */
using System;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Wall.API.WallTrade;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Wall.API.WallTrade.Models;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Snakes.WallTrade.Command
{
    public class OpenSnakeWallAskScreenCommand : IOpenWallFeatureAskScreenCommand, IWallTradeFeatureProvider
    {
        private readonly IOverlayFactory _overlayFactory;
        private readonly IWallTradeAskService _askService;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IUIFactory _uiFactory;

        private const int DiceRollItemId = 1;

        public OpenSnakeWallAskScreenCommand(IOverlayFactory overlayFactory,
                                           IWallTradeAskService askService,
                                           IExecutionStrategies executionStrategies,
                                           IUIFactory uiFactory)
        {
            _overlayFactory = overlayFactory;
            _askService = askService;
            // Feature returns a constant, so it can be read here even though the constructor has
            // not finished.
            _askService.Init(Feature);
            _executionStrategies = executionStrategies;
            _uiFactory = uiFactory;
        }

        public GameFeature Feature => GameFeature.snl;

        public async Task Execute(IFeatureAskModelInfo featureAskModelInfo, ControllerBase controller, IViewContext viewContext)
        {
            // The overlay is disposed when this block exits, both on the early return for a dead
            // controller and after the popup call completes.
            using (_overlayFactory.Show(viewContext))
            {
                // An AppException from the ask is swallowed and replaced by
                // WallTradeFeatureAskModel.Empty, so the error branch below treats it like an
                // empty reply.
                var resultAskItem = await Exec
                    .AsyncBlock(() => _askService.AskItem(DiceRollItemId, 1L))
                    .With(func => _executionStrategies.IgnoreException<AppException, WallTradeFeatureAskModel>(func, WallTradeFeatureAskModel.Empty))
                    .Build();

                //if the controller is not alive => return and dispose the overlay
                if (!controller.IsAlive())
                    return;

                // Any one of these means failure. A DateTime.MinValue next-ask time counts the
                // same as the shared Empty and error instances, which are matched by reference.
                if (resultAskItem.TimeToNextAskUtc == DateTime.MinValue ||
                    ReferenceEquals(resultAskItem, WallTradeFeatureAskModel.Empty) ||
                    ReferenceEquals(resultAskItem, WallTradeFeatureAskModel.UserNotInClanError) ||
                    ReferenceEquals(resultAskItem, WallTradeFeatureAskModel.CoolDownIsActiveError))
                {
                    await controller.CreateAndShowPopup(_overlayFactory, () => _uiFactory.CreateAndInitialize<GenericErrorPopup>(), viewContext, null, controller.StopToken);
                }
            }
        }
    }
}
