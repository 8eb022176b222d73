/*
 * Downloads the PachinkoHeatTutorial remote assets and then creates the heat tutorial popup. The
 * popup is returned only if both steps succeed and the token was not cancelled. Otherwise the
 * reason is logged and null is returned, so callers must check the result for null.
 */
using BRITEVEX.Pachinko.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using SF.Common.View;
using XLog.Util;

namespace BRITEVEX.Pachinko.Command
{
    public class PachinkoGetHeatTutorialPopupCommand
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("PachinkoGetHeatTutorialPopupCommand");

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IUIFactory _uiFactory;

        public PachinkoGetHeatTutorialPopupCommand(IRemoteAssetsHandler assetsHandler, IUIFactory uiFactory)
        {
            _assetsHandler = assetsHandler;
            _uiFactory = uiFactory;
        }

        public async Task<PachinkoHeatTutorialPopup> Execute(CancellationToken token)
        {
            var assetsReady = await _assetsHandler.RequestAndWait("PachinkoHeatTutorial", token, _assetsHandler.DefaultDownloadTimeout);
            // The token is checked again after the download because the wait can end with assets
            // ready after cancellation has already been requested.
            if (!assetsReady || token.IsCancellationRequested)
            {
                Log.Info($"Assets are ready = {assetsReady}, cancellation requested = {token.IsCancellationRequested}.");
                return null;
            }

            var tutorialPopup = await _uiFactory.CreateAndInitializeAsync<PachinkoHeatTutorialPopup>(token);
            if (tutorialPopup == null || token.IsCancellationRequested)
            {
                Log.Info($"Heat tutorial view created = {tutorialPopup != null}, cancellation requested = {token.IsCancellationRequested}.");
                // This runs whether or not creation succeeded, so a popup that was created just
                // before cancellation is still disposed.
                tutorialPopup.DisposeIfNotNull();
                return null;
            }

            return tutorialPopup;
        }
    }
}
