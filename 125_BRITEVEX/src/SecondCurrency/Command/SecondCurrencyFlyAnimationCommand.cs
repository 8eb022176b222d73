/*
 * Plays a one-off gem balance roll-up in a given placeholder. It loads the
 * "second_currency_balance" remote assets and refreshes the balance at the same time, then builds
 * a SecondCurrencyBalanceView. The view shows the balance before the delta, animates to the
 * current balance, and is then removed and disposed. Cancellation is checked after each await, and
 * a cancelled run stops before the view is shown.
 */
using System.Threading;
using System.Threading.Tasks;

using SF.Common.View;

using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using BRITEVEX.SecondCurrency.View;
using Monosyne.Scene.V3;
using XLog;
using Monosyne.Components;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.SecondCurrency.Command
{   
    public class SecondCurrencyFlyAnimationCommand : ISecondCurrencyFlyAnimationCommand
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("SecondCurrencyFlyAnimationCommand");

        private readonly IUIFactory _uiFactory;
        private readonly API.ISecondCurrencyBalanceService _balanceService;
        private readonly IRemoteAssetsHandler _assetsHandler;

        public SecondCurrencyFlyAnimationCommand(IUIFactory uiFactory, IRemoteAssetsHandler assetsHandler, API.ISecondCurrencyBalanceService balanceService)
        {
            _uiFactory = uiFactory;
            _assetsHandler = assetsHandler;
            _balanceService = balanceService;
        }

        public async Task Execute(ContainerNode gemsIndicationPlaceholder, double gemsBalanceDelta, CancellationToken token)
        {
            // Uses the same asset key and timeout constant (300 seconds) as
            // SecondCurrencyBalanceController.
            var requestResourcesTask = _assetsHandler.RequestAndWait("second_currency_balance", token, Controller.SecondCurrencyBalanceController.DownloadTimeoutSec);
            var refreshTask = _balanceService.RefreshBalance(BalanceUpdateType.Sync);
            // Both tasks must finish before the view is built, so the balance read below reflects
            // the completed Sync refresh.
            await Task.WhenAll(new Task[] { requestResourcesTask, refreshTask });

            // After WhenAll the task is complete, so reading Result does not block; a false result
            // skips the whole animation.
            var isAssetsLoaded =     requestResourcesTask.IsCompleted && requestResourcesTask.Result;
            if (!token.IsCancellationRequested && isAssetsLoaded)
            {
                SecondCurrencyBalanceView view;
                try
                {
                    view = await _uiFactory.CreateAndInitializeAsync<SecondCurrencyBalanceView>(token);
                }
                catch (System.Exception)
                {
                    Log.Error("Failed creation of SecondCurrencyBalanceView.");
                    return;
                }

                if (token.IsCancellationRequested)
                {
                    // The view was never added to the placeholder, so it is disposed directly.
                    view.Dispose();
                    return;
                }
                
                var newBalance = _balanceService.GetCurrencyBalance(CurrencyId.GEM);
                // Example: a refreshed balance of 150 and a delta of 30 start the view at 120 and
                // animate it up to 150.
                var oldBalance = newBalance - gemsBalanceDelta;

                // Sync sets the starting value and is not awaited; it runs before the view is
                // attached.
                view.SetBalance(oldBalance, BalanceUpdateType.Sync);
                
                if (!token.IsCancellationRequested)
                {
                    gemsIndicationPlaceholder.AddChild(view);
                    await view.SetBalance(newBalance, BalanceUpdateType.Update);
                }
                
                // Runs after the Update animation finishes, and also when cancellation arrives
                // after the starting value was set.
                gemsIndicationPlaceholder.RemoveChild(view, ComponentRemoveMode.Dispose);
            }
        }
    }
}
