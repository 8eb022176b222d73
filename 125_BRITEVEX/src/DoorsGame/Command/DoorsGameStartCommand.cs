/*
 * Starts the doors game. Under a loading overlay it loads the Milestones pick game board info and
 * the "doors_game" remote assets, then runs DoorsGameMainFlowController as a child of the calling
 * controller. A preparation failure or a false result from the main flow shows the generic error
 * popup. A stopped caller or a cancelled flow ends without one. Each await during preparation is
 * followed by a check of the caller's StopToken.
 */
using System.Threading.Tasks;
using Autofac;
using Core.Attributes;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.DoorsGame.Controller;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.API.Model;
using BRITEVEX.PickGame.API.Service;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.DoorsGame.Command
{
    [Dependency]
    public class DoorsGameStartCommand
    {
        private readonly IOverlayFactory _overlayFactory;
        private readonly IControllerFactory _controllerFactory;
        private readonly IUIFactory _uiFactory;
        
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IPickGameService _pickGameService;
        private readonly IPickGameProgressService _pickGameProgressService;

        /// <summary>
        /// The logger is looked up again on every access rather than kept in a field.
        /// </summary>
        private XLog.Logger Log => XLog.LogManager.Default.GetLogger(nameof(DoorsGameStartCommand));

        public DoorsGameStartCommand(IOverlayFactory overlayFactory,
                                     IControllerFactory controllerFactory,
                                     IUIFactory uIFactory,
                                     IRemoteAssetsHandler assetsHandler,
                                     IPickGameService pickGameService,
                                     IPickGameProgressService pickGameProgressService)
        {
            _overlayFactory = overlayFactory;
            _controllerFactory = controllerFactory;
            _uiFactory = uIFactory;
            _assetsHandler = assetsHandler;
            _pickGameService = pickGameService;
            _pickGameProgressService = pickGameProgressService;
        }

        public async Task Execute(ControllerBase controller)
        {
            // The overlay covers preparation and, on failure, the error popup. It is released
            // before the main flow controller is created, and that controller receives the overlay
            // factory itself.
            using (_overlayFactory.Show(controller.ViewContext))
            {
                var isFeatureReady = await PrepareFeature(controller);
                // A stop takes precedence over a preparation failure, so no popup is shown once
                // the caller has stopped.
                if (!IsControllerAlive(controller))
                {
                    return;
                }
                
                if (!isFeatureReady)
                {
                    await ShowErrorPopup(controller);
                    return;
                }
            }

            var progressResult = await controller.CreateAndAddController<DoorsGameMainFlowController, bool>(_controllerFactory,
                                                                                                            _overlayFactory);
            // A cancelled flow ends without a popup. Only a completed flow with a false result
            // counts as a failure.
            if (progressResult.IsCancelled)
            {
                return;
            }

            var isSuccess = progressResult.Result;
            if (!isSuccess)
            {
                await ShowErrorPopup(controller);
            }
        }

        /// <summary>
        /// Returns true only when the board info is not the Empty model and the "doors_game" assets
        /// finished loading. Each of these failures is logged, while a stop returns false without
        /// logging.
        /// </summary>
        private async Task<bool> PrepareFeature(ControllerBase controller)
        {
            // The board request uses the pick game id from the Milestones progress that the
            // progress service returns from its cache.
            var config = await _pickGameService.GetBoardInfo(_pickGameProgressService.GetCachedProgressInfo(PickGameType.Milestones).PickGameId, PickGameType.Milestones);
            if (!IsControllerAlive(controller))
            {
                return false;
            }
            if (config == PickGameBoardInfoModel.Empty)
            {
                Log.Error(LogCategory.Feature, "Doors Game: Config loaded error");
                return false;
            }
            
            // The caller's StopToken is passed to the wait and checked again afterward, so a stop
            // returns false before the load result is looked at.
            var isLoaded = await _assetsHandler.RequestAndWait("doors_game", controller.StopToken);
            
            if (!IsControllerAlive(controller))
            {
                return false;
            }
            
            if (!isLoaded)
            {
                Log.Error(LogCategory.Feature, "Doors Game: Resources not loaded");
                return false;
            }

            return true;
        }

        private Task ShowErrorPopup(ControllerBase controller)
        {
            // The error popup is shown with the caller's StopToken, and the returned task is what
            // Execute awaits.
            var popup =  _uiFactory.CreateAndInitialize<GenericErrorPopup>();
            return controller.ViewContext.Show(popup, controller.StopToken);
        }
        
        /// <summary>
        /// A controller counts as alive until its StopToken is cancelled.
        /// </summary>
        private bool IsControllerAlive(ControllerBase controller)
        {
            return !controller.StopToken.IsCancellationRequested;
        }
    }
}
