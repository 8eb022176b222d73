/*
 * Shows the informational piggy bank popup for a given amount. It first loads the
 * "break_piggy_bank_popup" remote assets under an overlay. It then creates the popup, locks the
 * view context and shows it, optionally in the total-rewards social view. It returns true only if
 * every step completed and the controller's stop token was never seen cancelled at any check.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Utils.Logger;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.PiggyBank.API.Command;
using BRITEVEX.PiggyBank.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using SF.Common.Controllers.Infra;
using SF.Common.View;

namespace BRITEVEX.PiggyBank.Command
{
    public class ShowPiggyBankInfoPopupCommand : IShowPiggyBankInfoPopupCommand
    {
        #region Fields

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IOverlayFactory _overlayFactory;
        private readonly SF.Common.View.UIFactory _uiFactory;

        #endregion


        public ShowPiggyBankInfoPopupCommand(
            IRemoteAssetsHandler assetsHandler,
            IOverlayFactory overlayFactory,
            SF.Common.View.UIFactory uiFactory)
        {
            _assetsHandler = assetsHandler;
            _overlayFactory = overlayFactory;
            _uiFactory = uiFactory;
        }


        #region Public Methods

        public async Task<bool> Execute(SF.Common.Controllers.Infra.UIControllerBase controller, double amount, bool trsEnabled)
        {

            // A failed asset load ends the command before any popup is created.
            if (!await _assetsHandler.RequestAndWait("break_piggy_bank_popup", controller.StopToken, controller.ViewContext, _overlayFactory))
            {
                Log.Warn(SF.Common.Logging.LogCategory.Feature, "Could not load assets");
                return false;
            }
            var popupResult = await controller.Create(() =>
                _uiFactory.CreateAndInitialize<PiggyBankInfoPopup>()
                    .WithAmount(amount));

            if (!popupResult.IsCompleted)
            {
                Log.Warn(SF.Common.Logging.LogCategory.Feature, "Could not create piggy info popup");
                return false;
            }

            // The using block disposes the popup on every exit path, including the early returns
            // on cancellation.
            using (var popup = popupResult.Result)
            {
                // The stop token is checked again before the lock, after the lock and after the
                // popup closes, because each await can outlast the controller.
                if (controller.StopToken.IsCancellationRequested)
                    return false;

                using (var localContext = await controller.ViewContext.Lock())
                {
                    if (controller.StopToken.IsCancellationRequested)
                        return false;

                    // The social-view variant must be applied before the popup is shown.
                    if (trsEnabled)
                    {
                        popup.ApplyTotalRewardsSocialView();
                    }
                    await controller.ShowPopup(popup, localContext);

                    if (controller.StopToken.IsCancellationRequested)
                        return false;
                }
            }

            return true;
        }
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("ShowPiggyBankInfoPopupCommand");
        #endregion
    }
}
