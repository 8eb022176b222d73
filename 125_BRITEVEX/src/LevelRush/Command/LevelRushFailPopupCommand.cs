/*
 * Shows the Level Rush failure popup as a modal in three stages: wait for the "level_rush" remote
 * assets, create and initialize the popup through the UI factory, then show it in a child view
 * context tied to the caller's token. Each stage checks the token. A cancelled run logs the
 * impression-fail event with "0" and returns. An asset download that fails without cancellation is
 * logged with "1" inside PrepareLevelRushAssets. The success impression is logged only once a
 * popup exists, just before it is shown, and the popup is disposed when the modal returns.
 */
#region Usings

using System.Threading;
using System.Threading.Tasks;

using XLog;
using Monosyne;
using Monosyne.Ext;

using SF.Common.UI;
using SF.Common.View;

using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.LevelRush.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;

#endregion

namespace BRITEVEX.LevelRush.Command
{
    public class LevelRushFailPopupCommand
    {
        private const string LevelRushAssetTag = "level_rush";
        
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LevelRushFailPopupCommand));
        
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly UIFactory _uiFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly SlotomaniaAnalytics _analytics;

        public LevelRushFailPopupCommand(
            IRemoteAssetsHandler assetsHandler,
            UIFactory uiFactory,
            IOverlayFactory overlayFactory,
            SlotomaniaAnalytics analytics)
        {
            _assetsHandler = assetsHandler;
            _uiFactory = uiFactory;
            _overlayFactory = overlayFactory;
            _analytics = analytics;
        }
        
        public async Task Execute(IViewContext viewContext, CancellationToken token, string challengeId)
        {
            // The child context is made from the same token and disposed when Execute leaves, so
            // the modal exists only inside this block.
            using (var childContext = viewContext.CreateChild(token))
            {
                // The token is checked even when the assets loaded, so a cancellation during the
                // download stops here. When preparation fails without cancellation,
                // PrepareLevelRushAssets has already logged its own fail event, so nothing more is
                // logged on this path.
                if (!await PrepareLevelRushAssets(token, viewContext, challengeId) || token.IsCancellationRequested)
                {
                    if (token.IsCancellationRequested)
                    {
                        _analytics.LogEvent(ES.LevelRushFailPopupImpressionFailEvent("0", challengeId));
                        Log.Info("Parent controller stopped.");
                    }

                    return;
                }

                // If the token is cancelled during creation, CreateLevelRushFailPopup disposes the
                // popup itself and returns null, so this method never receives an instance it
                // would have to clean up.
                var levelRushFailPopup = await CreateLevelRushFailPopup(token);
                if (levelRushFailPopup == null || token.IsCancellationRequested)
                {
                    if (token.IsCancellationRequested)
                    {
                        _analytics.LogEvent(ES.LevelRushFailPopupImpressionFailEvent("0", challengeId));
                        Log.Info("Parent controller stopped.");
                    }

                    return;
                }

                _analytics.LogEvent(ES.LevelRushFailPopupImpressionSuccessEvent(challengeId));

                // Disposes the popup after the modal finishes, whether it returned normally or
                // threw.
                using (levelRushFailPopup)
                {
                    await childContext.ShowModal<Unit, Monosyne.Scene.V3.AbstractNode>(levelRushFailPopup, token);
                }
            }
        }

        private async Task<bool> PrepareLevelRushAssets(
            CancellationToken stopToken, 
            IViewContext viewContext,
            string challengeId)
        {
            // Waits up to the handler's default timeout. The view context and overlay factory are
            // passed so the handler can use them while waiting.
            if (!await _assetsHandler.RequestAndWait(
                LevelRushAssetTag,
                stopToken,
                viewContext,
                _overlayFactory,
                _assetsHandler.DefaultDownloadTimeout))
            {
                // The "1" event is skipped when cancelled because Execute logs "0" for that case,
                // which keeps a cancelled run to one fail event.
                if (!stopToken.IsCancellationRequested)
                {
                    _analytics.LogEvent(ES.LevelRushFailPopupImpressionFailEvent("1", challengeId));
                }
                Log.Info("Resources by tag level_rush were not loaded.");
                return false;
            }

            return true;
        }

        private async Task<LevelRushFailPopup> CreateLevelRushFailPopup(CancellationToken stopToken)
        {
            var levelRushPopup = await _uiFactory.CreateAndInitializeAsync<LevelRushFailPopup>(stopToken);
            
            if (levelRushPopup == null)
            {
                Log.Info("Level Rush Fail Popup was not created.");
                return null;
            }
            
            // Cancellation can arrive while creation is awaited. The popup is disposed here
            // because callers only see null and cannot release it.
            if (stopToken.IsCancellationRequested)
            {
                Log.Info("Parent controller stopped.");
                levelRushPopup.Dispose();
                
                return null;
            }

            return levelRushPopup;
        }
    }
}
