/*
 * Requests the remote "my_daily_treat" assets once the user's level is above 1, then removes
 * itself from its parent controller. It checks the current level in OnStart and again on every
 * "LevelUpFinished" event from the subscription made in OnInitialize. OnInitialize must therefore
 * run before any check, because the check disposes that subscription. The resource request is
 * skipped when the handler already reports the assets as available.
 */
using JetBrains.Annotations;
using SF.Common.Controllers.Infra;
using SF.Common.Disposables;
using SF.Common.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using System;
using EventBus;
using BRITEVEX.Contracts.UserInfo;

namespace BRITEVEX.MyDailyTreat.Controller
{
    public class MyDailyTreatAssetPreloadController : UIControllerBase
    {
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IUserInfoProvider _userInfoProvider;
        private readonly IEventBusSubscriber _busSubscriber;
        private IDisposable _levelUpSubscription;

        public MyDailyTreatAssetPreloadController(IUIFactory uiFactory, IOverlayFactory overlayFactory, IRemoteAssetsHandler remoteAssetsHandler, IEventBusSubscriber busSubscriber,
            IUserInfoProvider userInfoProvider) : base(uiFactory, overlayFactory)
        {
            _remoteAssetsHandler = remoteAssetsHandler;
            _busSubscriber = busSubscriber;
            _userInfoProvider = userInfoProvider;
        }

        protected override void OnInitialize()
        {
            // The event payload is passed straight to the check as the new level.
            _levelUpSubscription = _busSubscriber.Subscribe<int>("BRITEVEX.Machines:LevelUp", "LevelUpFinished", CheckPreloadingAssets);
        }

        protected override void OnStart()
        {
            CheckPreloadingAssets(_userInfoProvider.UserLevel);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // The check may already have disposed this subscription, so this can be a second
            // Dispose on the same object.
            _levelUpSubscription.Dispose();
        }

        /// <summary>
        /// Level 1 or lower does nothing and waits for the next level-up. For example, a start at
        /// level 1 followed by a level-up to 2 disposes the subscription, requests the assets if
        /// needed and removes this controller.
        /// </summary>
        private void CheckPreloadingAssets(int level)
        {
            if (level > 1)
            {
                _levelUpSubscription.Dispose();
                if (!_remoteAssetsHandler.IsAssetsAvailable("my_daily_treat"))
                {
                    _remoteAssetsHandler.RequestResources("my_daily_treat");
                }
                Parent.RemoveController(this);
            }
        }
    }
}
