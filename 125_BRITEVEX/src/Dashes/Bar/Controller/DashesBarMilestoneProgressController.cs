/*
 * Shows the progress toward the next dash-points milestone inside a holder supplied through
 * Parameters, and keeps it current. When view data is set, the icon of the next milestone's reward
 * is loaded and passed with the model to the presenter. Only after that is the view added to the
 * holder and _initTcs completed. Each DashesBarModelUpdated event reloads the icon and resets the
 * data, and _loadVersion discards the results of loads that a newer one has overtaken. Tab-open
 * messages from the event bus are queued on _initTcs, so they reach the presenter only once the
 * view exists.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Controllers.Infra;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.DashPoints.API.Service;
using BRITEVEX.Dashes.Bar.View.MilestoneProgress;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using EventBus;
using EventBus.Extensions;
using static SF.Common.Observable;

namespace BRITEVEX.Dashes.Bar.Controller
{
    public class DashesBarMilestoneProgressController :
        DashesViewControllerBase<
            DashesBarMilestoneProgressPresenter,
            DashesBarMilestoneProgressView,
            IDashesBarMilestoneProgressView>
    {
        /// <summary>
        /// Construction arguments given by the creator: the holder that receives the view and the
        /// model to show first.
        /// </summary>
        public struct Parameters
        {
            public readonly IDashesMilestoneProgressArenaHolder Holder;
            public readonly DashPointsStateModel DashesBarModel;

            public Parameters(IDashesMilestoneProgressArenaHolder holder, DashPointsStateModel dashesBarModel)
            {
                this.Holder = holder;
                this.DashesBarModel = dashesBarModel;
            }
        }

        private readonly IDashPointsService _dashPointsService;
        private readonly IDashesBarSettings _settings;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IEventBusService _eventBusService;
        private DashPointsStateModel _dashesBarModel;
        private readonly IDashesMilestoneProgressArenaHolder _holder;
        private IDisposable _tabChangedSubscription;
        /// <summary>
        /// Completed once in ShowProgress; OnTabChanged chains on it, so tab switches that arrive
        /// before the view is attached are applied afterwards.
        /// </summary>
        private readonly TaskCompletionSource<Unit> _initTcs = new TaskCompletionSource<Unit>();
        /// <summary>
        /// Incremented by every LoadAndSetData call; a load applies its result only if the counter
        /// still equals the value it took.
        /// </summary>
        private int _loadVersion;

        public DashesBarMilestoneProgressController(Parameters parameters,
            IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler,
            IDashPointsService dashPointsService,
            IDashesBarSettings settings,
            IDynamicAssetsService dynamicAssetsService,
            IEventBusService eventBusService)
            : base(presenterFactory, assetsHandler)
        {
            _dashPointsService = dashPointsService;
            _settings = settings;
            _dynamicAssetsService = dynamicAssetsService;
            _eventBusService = eventBusService;
            _dashesBarModel = parameters.DashesBarModel;
            _holder = parameters.Holder;
        }

        protected override void OnInitialize()
        {
            // Subscribed in OnInitialize and disposed in OnStop together with the model
            // subscription.
            _tabChangedSubscription = _eventBusService.Subscribe<int>(Common.Constants.SubFeatureContextName,
                Common.Constants.DashesOpenTabMessage, OnTabChanged);
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Attached in OnStart and detached in OnStop, so model updates are handled only while
            // the controller runs.
            _dashPointsService.DashesBarModelUpdated += OnModelUpdated;
        }

        private void OnModelUpdated()
        {
            // Takes the latest model from the service before reloading, because LoadIcon and
            // SetProgressData both read this field.
            _dashesBarModel = _dashPointsService.DashPointsStateModel;
            LoadAndSetData();
        }

        private Task<Unit> LoadAndSetData()
        {
            // Example: two updates in quick succession take versions 1 and 2; when the first icon
            // stream arrives _loadVersion is already 2, so that stream is dropped and only the
            // second load reaches the presenter.
            var version = ++_loadVersion;
            return FromAsync(LoadIcon)
                .Then((System.IO.Stream stream) => version == _loadVersion
                    ? SetProgressData(stream)
                    : Task.FromResult(Unit.Nothing), StopToken);
        }

        private Task<System.IO.Stream> LoadIcon()
        {
            // The premium reward's bundle is preferred; the free reward's bundle is used when the
            // premium reward equals DashPointsRewardModel.Empty.
            var nextMilestone = _dashesBarModel.NextMilestone;
            var bundleId = nextMilestone.PremiumReward != DashPointsRewardModel.Empty
                ? nextMilestone.PremiumReward.BundleId
                : nextMilestone.FreeReward.BundleId;
            return _dynamicAssetsService.GetMediaAssetWithCache(_dashesBarModel.BundlesAssetId, bundleId, StopToken);
        }

        private Task<Unit> SetProgressData(System.IO.Stream stream)
        {
            Presenter?.SetData(_dashesBarModel, stream);
            // The completion animation plays at most once per model, as recorded by the settings;
            // the flag is set before the animation, so a later update with all milestones
            // completed skips it.
            if (_dashesBarModel.IsAllMilestonesCompleted && !_settings.IsCompleteAnimationShown(_dashesBarModel))
            {
                _settings.MarkCompleteAnimationAsShown(_dashesBarModel);
                Presenter?.ShowCompleteAnimation();
                _eventBusService.PublishSimple("BRITEVEX.Dashes.Bar", "PlayCompleteAnimation");
            }
            return Task.FromResult(Unit.Nothing);
        }

        protected override void SetViewData()
        {
            // Attaching the view and releasing pending tab changes both wait until the first icon
            // load and data set have finished.
            FromAsync(LoadAndSetData).Then(ShowProgress, StopToken);
        }

        private void ShowProgress()
        {
            _holder.AddMilestoneProgressView(Presenter.ViewContainer);
            _initTcs.SetResult(Unit.Nothing);
        }

        private void OnTabChanged(int tab)
        {
            _initTcs.Task.Then((Unit _) => Presenter.SetActiveTab(tab), StopToken);
        }

        protected override void OnStop()
        {
            _dashPointsService.DashesBarModelUpdated -= OnModelUpdated;
            _tabChangedSubscription.DisposeIfNotNull();
            if (Presenter != null)
            {
                // The view is detached from the holder and its container disposed only if a
                // presenter was created.
                _holder.RemoveMilestoneProgressView(Presenter.ViewContainer);
                Presenter.ViewContainer.DisposeIfNotNull();
            }
        }
    }
}
