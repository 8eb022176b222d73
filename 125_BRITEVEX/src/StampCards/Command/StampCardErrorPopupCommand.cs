/*
 * Shows the stamp card error popup as a modal. It first loads the remote asset set for the popup,
 * then creates the popup and shows it in a child of the given view context. A failure or a
 * cancellation at any step ends the command quietly, and failures are logged.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.StampCards.View.Error;
using XLog;

namespace BRITEVEX.StampCards.Command
{
    public class StampCardErrorPopupCommand : IStampCardErrorPopupCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StampCardErrorPopupCommand));
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IUIFactory _uiFactory;

        public StampCardErrorPopupCommand(IRemoteAssetsHandler assetsHandler, IUIFactory uiFactory)
        {
            _assetsHandler = assetsHandler;
            _uiFactory = uiFactory;
        }

        public async Task Execute(IViewContext viewContext, CancellationToken stopToken)

        {
            var loadResult = await _assetsHandler.RequestAndWait("stamp_card_error", stopToken);
            if (!loadResult)
            {
                Log.Error("Assets for stamp_card_error can not be loaded");
                return;
            }

            // Cancellation is checked again after each await, since the token can fire while the
            // asset load or the popup creation is pending.
            if (stopToken.IsCancellationRequested)
            {
                return;
            }

            // The using disposes the popup on every exit, including the early returns below.
            using (var errorPopup = await _uiFactory.CreateAndInitializeAsync<StampCardErrorPopup>(stopToken))
            {
                if (stopToken.IsCancellationRequested)
                {
                    return;
                }

                if (errorPopup == null)
                {
                    Log.Error("Error popup can not be shown, because errorPopup == null");
                    return;
                }

                if (viewContext == null || !viewContext.IsAlive)
                {
                    Log.Error("Error popup can not be shown, because viewContext == null || !viewContext.IsAlive");
                    return;
                }

                // The child context lives only until the task from ShowModal completes, and it is
                // disposed before the popup.
                using (var context = viewContext.CreateChild(stopToken))
                {
                    await context.ShowModal(errorPopup, stopToken);
                }
            }
        }
    }
}
