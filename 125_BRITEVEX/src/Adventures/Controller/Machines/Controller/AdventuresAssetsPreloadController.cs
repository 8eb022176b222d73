/*
 * Starts downloading the adventures_core remote assets shortly before the adventures feature
 * unlocks, and answers bus requests asking whether the feature is unlocked. It checks the user
 * level once on start and again on each LevelUpFinished event. The first check that passes
 * requests the assets if they are not already available and drops the level-up subscription, so no
 * later check runs. The unlock-value request stays answered until disposal.
 */
using System;
using SF.Common.Controllers.Infra;
using BRITEVEX.Contracts.Segments;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.Adventures.Controller.Machines.Controller
{
    public class AdventuresAssetsPreloadController : ControllerBase
    {
        private const int LoadInAdvanceLevels = 2;
        
        private readonly IUnlockFeatureChecker _unlockFeatureChecker;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IUserInfoProvider _userInfoProvider;
        private readonly IEventBusService _eventBus;
        private IDisposable _levelUpSubscription;
        private IDisposable _unlockRequestSubscription;

        public AdventuresAssetsPreloadController(
            IUnlockFeatureChecker unlockFeatureChecker,
            IRemoteAssetsHandler remoteAssetsHandler,
            IFeatureProvider featureProvider,
            IEventBusService eventBus,
            IUserInfoProvider userInfoProvider)
        {
            _unlockFeatureChecker = unlockFeatureChecker;
            _remoteAssetsHandler = remoteAssetsHandler;
            _eventBus = eventBus;
            _userInfoProvider = userInfoProvider;
        }
        
        protected override void OnInitialize()
        {
            // The event's int payload is the level, passed straight to CheckPreloadingAssets.
            _levelUpSubscription = _eventBus.Subscribe<int>(
                topic: "BRITEVEX.Machines:LevelUp",
                eventName: "LevelUpFinished",
                handler: CheckPreloadingAssets,
                filter: null
            );
            _unlockRequestSubscription = _eventBus.SubscribeSimple(
                topic: "BRITEVEX.Adventures",
                eventName: "RequestFeatureUnlockValue",
                OnRequestFeatureUnlocked
            );
        }

        private void OnRequestFeatureUnlocked()
        {
            var level = _userInfoProvider.UserLevel;
            var featureUnlocked = level > 1 && level >= _unlockFeatureChecker.GetUnlockLevel(GameFeature.AdventuresV3);
            // The reply does not use the advance margin of preloading, so it becomes true only at
            // the real unlock level.
            _eventBus.Publish(topic: "BRITEVEX.Adventures", eventName: "FeatureUnlockValue", data: featureUnlocked);
        }

        protected override void OnStart()
        {
            // Covers users already in the preload range when the controller starts, who need no
            // further level-up to trigger it.
            CheckPreloadingAssets(_userInfoProvider.UserLevel);
        }

        protected override void OnStop()
        {
            
        }

        protected override void OnDispose()
        {
            UnsubscribeLevelUp();
            // The request subscription lives until disposal, unlike the level-up one.
            _unlockRequestSubscription?.Dispose();
        }

        private void CheckPreloadingAssets(int level)
        {
            if (IsFeatureUnlocked(level))
            {
                if (!_remoteAssetsHandler.IsAssetsAvailable("adventures_core"))
                {
                    _remoteAssetsHandler.RequestResources("adventures_core");
                }

                UnsubscribeLevelUp();
            }
        }

        /// <summary>
        /// This is the preload test, not the unlock test. With an unlock level of 10, level 8 gives
        /// 10 &gt; 10, which is false, and level 9 gives 11 &gt; 10, which is true, so loading
        /// starts one level early. Level 1 never qualifies.
        /// </summary>
        private bool IsFeatureUnlocked(int level)
        {
            var nextLevel = level + LoadInAdvanceLevels;
            var unlockLevel = _unlockFeatureChecker.GetUnlockLevel(GameFeature.AdventuresV3);
            return level > 1 && nextLevel > unlockLevel;
        }

        /// <summary>
        /// The null check lets both CheckPreloadingAssets and OnDispose call this, in either order
        /// and more than once.
        /// </summary>
        private void UnsubscribeLevelUp()
        {
            if (_levelUpSubscription != null)
            {
                _levelUpSubscription.Dispose();
                _levelUpSubscription = null;
            }
        }
    }
}
