/*
 * Entry controller for the rewarded-videos feature. On initialize it subscribes to the
 * arena-initialized event and builds four child controllers: personalized ads, reward collection,
 * cooldown and reward delay. It adds all four as children, and all except the cooldown controller
 * get this controller's view context. Each arena initialization triggers a refresh of the stored
 * ad models, run through the thread environment. The arena subscription is disposed together with
 * this controller.
 */
using System;
using Autofac;
using EventBus;
using SF.Common.Controllers.Infra;
using SF.Common.Exceptions;
using SF.Common.ModelAccess;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Loader;
using BRITEVEX.Extensions.Model;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.RewardedVideos.API;
using BRITEVEX.RewardedVideos.API.Model;
using BRITEVEX.RewardedVideos.Contracts;
using BRITEVEX.RewardedVideos.Model;
using BRITEVEX.RewardedVideos.Service;
using BRITEVEX.Segmentation.API;
using Monosyne.Threading;
using XLog;

namespace BRITEVEX.RewardedVideos.Controller
{
    public class RewardedVideosRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RewardedVideosRootController));

        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IAdModelsStorage _adModelsStorage;
        private readonly IControllerFactory _controllerFactory;
        private readonly IThreadEnvironment _threadEnvironment;
        private readonly IFeatureProvider _featureProvider;
        /// <summary>
        /// Set in OnInitialize and disposed in OnDispose.
        /// </summary>
        private IDisposable _subscription;

        public RewardedVideosRootController(IEventBusSubscriber eventBusSubscriber, IAdModelsStorage adModelsStorage,
            IControllerFactory controllerFactory, IThreadEnvironment threadEnvironment, IFeatureProvider featureProvider)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _adModelsStorage = adModelsStorage;
            _controllerFactory = controllerFactory;
            _threadEnvironment = threadEnvironment;
            _featureProvider = featureProvider;
        }


        protected override void OnInitialize()
        {
            Log.Info("RewardedVideos feature initialized!");
            _subscription = _eventBusSubscriber.Subscribe<Tuple<IViewContext, IGameIconViewModelBuilder>>
                ("BRITEVEX.Arena", "FaceliftArenaInitialized", OnArenaInitialized);

            var personalizedAdsController = _controllerFactory.CreateEx<RewardedVideosPersonalizedAdsController>()
                .WithContext(ViewContext).Build();

            var collectRewardController = _controllerFactory.CreateEx<RewardedVideosCollectRewardController>()
                .WithContext(ViewContext).Build();

            // Built without a view context, unlike the other three children.
            var cooldownController = _controllerFactory.CreateEx<RewardedVideosCooldownController>().Build();

            var rewardDelayController = _controllerFactory.CreateEx<RewardedVideosRewardDelayController>()
                .WithContext(ViewContext).Build();

            AddController(personalizedAdsController);
            AddController(collectRewardController);
            AddController(cooldownController);
            AddController(rewardDelayController);
        }
        
        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscription.Dispose();
        }

        /// <summary>
        /// The tuple payload is not used; the event serves only as a signal to refresh the ad
        /// models.
        /// </summary>
        private void OnArenaInitialized(Tuple<IViewContext, IGameIconViewModelBuilder> model)
        {
            // The refresh is handed to the thread environment, and this handler does not await it.
            _threadEnvironment.MarshalAsync(async () =>
            {
                Log.Info("UpdatingAdModels on arena initialized");
                await _adModelsStorage.UpdateAdModels();
            });
        }
    }
}
