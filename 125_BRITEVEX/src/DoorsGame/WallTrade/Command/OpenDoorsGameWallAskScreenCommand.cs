/*
 * Runs the wall trade ask flow for the doors game. An overlay is shown while the ask service is
 * queried, and then an error popup appears if the reply signals failure. The ask service is
 * initialized with the doors game feature once, in the constructor. Each later Execute call reuses
 * that service. Any exceptions of type AppException are turned into the Empty reply instead of
 * being thrown.
 */
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.API.WallTrade.Models;
using System;
using System.Threading.Tasks;
using BRITEVEX.CommonViews.Popups;
using SF.Common.View;
using SF.Common.Utils;
using Core;
using Core.Utils;
using BRITEVEX.Segmentation.API;
using JetBrains.Annotations;
using BRITEVEX.AutofacExtensions.Controllers;
using CommonView = SF.Common.View;

namespace BRITEVEX.DoorsGame.WallTrade.Command
{
    [UsedImplicitly]
    public class OpenDoorsGameWallAskScreenCommand: IOpenWallFeatureAskScreenCommand
    {
        public GameFeature Feature => GameFeature.DoorsGame;

        private readonly CommonView.IOverlayFactory _overlayFactory;
        private readonly IWallTradeAskService _askService;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly CommonView.IUIFactory _uiFactory;
        
        /// <summary>
        /// Item id passed as the first argument of every AskItem call this command makes.
        /// </summary>
        private const int TrainTicket = 1;

        public OpenDoorsGameWallAskScreenCommand(CommonView.IOverlayFactory overlayFactory,
            IWallTradeAskService askService,
            IExecutionStrategies executionStrategies,
            CommonView.IUIFactory uiFactory)
        {
            _overlayFactory = overlayFactory;
            _askService = askService;
            // Init runs here, before any Execute call, so every later AskItem is already tied to
            // the doors game feature.
            _askService.Init(Feature);
            
            _executionStrategies = executionStrategies;
            _uiFactory = uiFactory;
        }

        public async Task Execute(IFeatureAskModelInfo featureAskModelInfo,
            ControllerBase controller,
            SF.Common.UI.IViewContext viewContext)
        {
            // The overlay stays up until the using block ends, which includes the time spent
            // awaiting the error popup.
            using (_overlayFactory.Show(viewContext))
            {
                // IgnoreException maps an AppException from AskItem to
                // WallTradeFeatureAskModel.Empty, so that failure takes the popup branch below
                // rather than leaving the method.
                var feature = await
                            Exec.AsyncBlock(() => _askService.AskItem(TrainTicket, 1))
                            .With(func => _executionStrategies.IgnoreException<AppException, WallTradeFeatureAskModel>(func, WallTradeFeatureAskModel.Empty))
                            .Build();

                // If the controller died during the await, the method returns without showing
                // anything, and the using block still disposes the overlay.
                if (!controller.IsAlive())
                {
                    return;
                }

                // A reply counts as failed when no next ask time was set (DateTime.MinValue) or
                // when it equals one of the three sentinel replies. Any other reply ends silently.
                if (feature.TimeToNextAskUtc == DateTime.MinValue
                    || feature == WallTradeFeatureAskModel.Empty
                    || feature == WallTradeFeatureAskModel.UserNotInClanError
                    || feature == WallTradeFeatureAskModel.CoolDownIsActiveError)
                {
                    await controller.CreateAndShowPopup(
                        _overlayFactory,
                        () => _uiFactory.CreateAndInitialize<GenericErrorPopup>(),
                        viewContext,
                        null,
                        controller.StopToken);
                }
            }
        }
    }
}
