/*
 * Runs the Blast Game ask action on the clan wall: it asks the wall trade ask service for one
 * extra pick while an overlay is shown, then shows a generic error popup when the answer is a
 * failure. The ask service is bound to the BlastGame feature once, in the constructor, before any
 * Execute call. App exceptions from the request are turned into the Empty model, so they reach the
 * same error path instead of escaping.
 */
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.API.WallTrade.Models;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.BlastGame.WallTrade.Command
{
    public class OpenBlastGameWallAskScreenCommand : IOpenWallFeatureAskScreenCommand, IWallTradeFeatureProvider
    {
        private readonly IOverlayFactory _overlayFactory;
        private readonly IWallTradeAskService _askService;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IUIFactory _uiFactory;
        
        private const int ExtraPick = 1;

        public GameFeature Feature => GameFeature.BlastGame;
        
        public OpenBlastGameWallAskScreenCommand(
            IOverlayFactory overlayFactory,
            IWallTradeAskService askService,
            IExecutionStrategies executionStrategies,
            IUIFactory uiFactory)
        {
            _overlayFactory = overlayFactory;
            _askService = askService;
            _askService.Init(Feature);
            _executionStrategies = executionStrategies;
            _uiFactory = uiFactory;
        }

        public async Task Execute(IFeatureAskModelInfo featureAskModelInfo, ControllerBase controller, IViewContext viewContext)        
        {
            using (_overlayFactory.Show(viewContext))
            {
                var result = await Core.Utils.Exec
                    .AsyncBlock(() => _askService.AskItem(ExtraPick, 1))
                    .With(func => _executionStrategies.IgnoreException<Core.AppException, WallTradeFeatureAskModel>(func, WallTradeFeatureAskModel.Empty))
                    .Build();

                // The await can outlast the controller; if the controller has stopped, the method
                // returns without a popup, and the using block still removes the overlay.
                if (!controller.IsAlive())
                {
                    return;
                }

                // Any of these marks a failed ask: a MinValue next-ask time, or one of the three
                // sentinel models, including Empty from a swallowed AppException. Any other result
                // shows nothing here.
                if (result.TimeToNextAskUtc == DateTime.MinValue ||
                    result == WallTradeFeatureAskModel.Empty    ||
                    result == WallTradeFeatureAskModel.UserNotInClanError ||
                    result == WallTradeFeatureAskModel.CoolDownIsActiveError)
                {
                    await controller.CreateAndShowPopup(_overlayFactory,
                        () => _uiFactory.CreateAndInitialize<GenericErrorPopup>(), viewContext, null, controller.StopToken);
                }
            }
        }
    }
}
