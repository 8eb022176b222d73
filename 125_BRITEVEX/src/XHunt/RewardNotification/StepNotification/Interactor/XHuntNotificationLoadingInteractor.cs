/*
 * Loads everything a step-passed notification needs and reports whether it all arrived. Load
 * starts two jobs at once. One requests the static notification assets. The other resolves the
 * trigger name and the hunt's big icon URL, preloads that icon, and stores the resulting view data
 * in the shared storage. The notification presenter reads that data afterwards.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Network;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.XHunt.Common.Config;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.RewardNotification.StepNotification.Storage;
using BRITEVEX.XHunt.RewardNotification.StepNotification.View.Data;

namespace BRITEVEX.XHunt.RewardNotification.StepNotification.Interactor
{
    public class XHuntNotificationLoadingInteractor : IXHuntNotificationLoadingInteractor
    {
        /// <summary>
        /// Prefix for the trigger asset key; the trigger id is appended to it, so a trigger id of 7
        /// gives "xhunt_triggers_7".
        /// </summary>
        private const string XHuntTriggersAssetKey = "xhunt_triggers_";
        private const string XHuntTriggersAssetName = "trigger_desc";

        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IWebImageLoader _webImageLoader;
        private readonly IDynamicAssetsService _assetsService;
        private readonly IXHuntConfigProvider _huntConfigProvider;
        private readonly IXHuntStepNotificationsStorage _storage;

        public XHuntNotificationLoadingInteractor(
            IRemoteAssetsHandler remoteAssetsHandler,
            IWebImageLoader webImageLoader,
            IDynamicAssetsService assetsService,
            IXHuntConfigProvider huntConfigProvider,
            IXHuntStepNotificationsStorage storage)
        {
            _remoteAssetsHandler = remoteAssetsHandler;
            _webImageLoader = webImageLoader;
            _assetsService = assetsService;
            _huntConfigProvider = huntConfigProvider;
            _storage = storage;
        }

        public async Task<bool> Load(XHuntStepChangedModel model, CancellationToken token)
        {
            // Both tasks start before either is awaited, so the static and dynamic loads run at
            // the same time.
            var loadStatic = LoadStaticAssets(token);
            var loadDynamicAssets = LoadDynamicAssets(model, token);

            await Task.WhenAll(loadStatic, loadDynamicAssets);
            
            var isStaticLoaded = loadStatic.Result;
            var isDynamicLoaded = loadDynamicAssets.Result;
            
            // The load counts as successful only when both parts succeed; a false from either
            // makes the whole result false.
            return isStaticLoaded && isDynamicLoaded;
        }
        
        private Task<bool> LoadStaticAssets(CancellationToken token)
        {
            return _remoteAssetsHandler.RequestAndWait("xhunt_notification", token);
        }
        
        private async Task<bool> LoadDynamicAssets(XHuntStepChangedModel model, CancellationToken token)
        {
            // The trigger name and the hunt icon URL are fetched concurrently, and both results
            // are read only after WhenAll completes.
            var triggerKey = XHuntTriggersAssetKey + model.TriggerId;
            var triggerNameTask = _assetsService.GetAssetWithCache<string>(new[] { triggerKey },
                XHuntTriggersAssetName, token);
            
            var assetId = _huntConfigProvider.GetAssetId(model.ChaseId);
            var huntIconUrlTask = _assetsService.GetMediaUrlAssetWithCache(assetId, "hunt_icon_big", token);
            
            await Task.WhenAll(triggerNameTask, huntIconUrlTask);

            // Cancellation is checked after the lookups so that nothing is stored for a cancelled
            // load.
            if (token.IsCancellationRequested)
            {
                return false;
            }

            // A missing trigger name falls back to a fixed label instead of failing the load.
            // Either value is then upper-cased for display.
            var triggerName = triggerNameTask.Result ?? "Unknown trigger";
            triggerName = triggerName.ToUpper();
            var huntIconUrl = huntIconUrlTask.Result;
            
            // A null icon URL fails the load, but an empty URL does not: it skips the image
            // preload and is still stored.
            if (huntIconUrl == null)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(huntIconUrl))
            {
                // Preloading the icon lets the view's image node show it at once; a cancellation
                // during the preload returns false and stores nothing.
                await _webImageLoader.LoadInQueue(huntIconUrl, token);
                
                if (token.IsCancellationRequested)
                {
                    return false;
                }
            }
            var viewFillModel = new XHuntNotificationViewData(
                triggerName, huntIconUrl, model.DeltaSteps > 0 ? model.DeltaSteps.ToString() : string.Empty);
            _storage.Data = viewFillModel;
            return true;
        }
    }
}
