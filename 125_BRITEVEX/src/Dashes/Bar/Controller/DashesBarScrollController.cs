/*
 * Builds the dashes bar rewards scroll together with a separate tooltip presenter, attaches both
 * to a holder and keeps the scroll in step with model updates. TrySetData creates the tooltip
 * first and goes on to the base data step only when it exists. SetViewData then wires the clicks,
 * attaches the views and completes _initTcs. A collect click runs the collect command under an
 * overlay and waits until the callback has refreshed the service data; only then does the
 * presenter animate the collected reward. The first DashesOpenTab message naming the reward scroll
 * tab plays the initial scroll animation, deferred until the view is ready.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using EventBus;
using SF.Common.View;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.DashPoints.API.Service;
using BRITEVEX.Dashes.Bar.TextProvider;
using BRITEVEX.Dashes.Bar.View.RewardsScroll;
using BRITEVEX.Dashes.Bar.View.RewardsScroll.Tooltip;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.Command;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using static SF.Common.Observable;

namespace BRITEVEX.Dashes.Bar.Controller
{
    public class DashesBarScrollController :
        DashesViewControllerBase<
            DashesBarScrollPresenter,
            DashesBarScrollView,
            IDashesBarScrollView>
    {
        public struct Parameters
        {
            public readonly IDashesBarScrollHolder Holder;
            public readonly DashPointsStateModel DashesBarModel;
            public IDashesBarRewardsTextProvider TextProvider;

            public Parameters(IDashesBarScrollHolder holder, DashPointsStateModel dashesBarModel,
                IDashesBarRewardsTextProvider textProvider)
            {
                Holder = holder;
                DashesBarModel = dashesBarModel;
                TextProvider = textProvider;
            }
        }

        private readonly IDashesCollectRewardsCommand _collectRewardsCommand;
        private readonly IDashPointsService _service;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IDashesBarScrollHolder _holder;
        private readonly EventBus.IEventBusSubscriber _busSubscriber;
        private readonly IDashesBarRewardsTextProvider _textProvider;
        private DashPointsStateModel _dashesBarModel;
        /// <summary>
        /// Created in TrySetData before the base step; its view goes into the holder next to the
        /// scroll.
        /// </summary>
        private DashesBarScrollTooltipPresenter _tooltipPresenter;
        /// <summary>
        /// Replaced on each collect click and completed by OnRewardCollected after the data
        /// refresh.
        /// </summary>
        private TaskCompletionSource<Unit> _refreshTcs;
        private IDisposable _subscription;
        /// <summary>
        /// Completed at the end of SetViewData; the initial scroll animation chains on it.
        /// </summary>
        private readonly TaskCompletionSource<Unit> _initTcs = new TaskCompletionSource<Unit>();

        public DashesBarScrollController(Parameters parameters,
            IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler,
            IDashesCollectRewardsCommand collectRewardsCommand,
            IDashPointsService service,
            IOverlayFactory overlayFactory,
            EventBus.IEventBusSubscriber busSubscriber)
            : base(presenterFactory, assetsHandler)
        {
            _collectRewardsCommand = collectRewardsCommand;
            _service = service;
            _overlayFactory = overlayFactory;
            _busSubscriber = busSubscriber;
            _holder = parameters.Holder;
            _dashesBarModel = parameters.DashesBarModel;
            _textProvider = parameters.TextProvider;
        }

        protected override void OnInitialize()
        {
            SubscribeOnEvents();
        }

        protected override void OnStart()
        {
            _service.DashesBarModelUpdated += OnModelUpdated;
            base.OnStart();
        }

        protected override Task<bool> TrySetData()
        {
            return FromAsync(SetupTooltipPresenter)
                .ThenIf(TooltipViewCreated, base.TrySetData, false, StopToken);
        }

        private void SubscribeOnEvents()
        {
            _subscription = _busSubscriber.Subscribe<int>(Common.Constants.SubFeatureContextName,
                Common.Constants.DashesOpenTabMessage, OnPlayScrollAnimation);
        }

        private void OnPlayScrollAnimation(int tabType)
        {
            // Only the reward scroll tab counts. Other tab types keep the subscription, while a
            // match disposes it so the animation plays once.
            if (tabType == Common.Constants.RewardScrollTabType)
            {
                _subscription.DisposeIfNotNull();

                _initTcs.Task.Then(() => { Presenter.PlayInitialScrollAnimation(); }, StopToken);
            }
        }

        private Task<DashesBarScrollTooltipPresenter> SetupTooltipPresenter()
        {
            return PresenterFactory.CreateWithViewWithParamAsync<DashesBarScrollTooltipPresenter,
                DashesBarTooltipView,
                IDashesBarRewardsTextProvider>(_textProvider, StopToken);
        }

        private bool TooltipViewCreated(DashesBarScrollTooltipPresenter presenter)
        {
            _tooltipPresenter = presenter;
            return _tooltipPresenter != null;
        }

        protected override void SetViewData()
        {
            Presenter.SetData(_dashesBarModel);
            Presenter.CollectClicked += OnCollectClicked;
            Presenter.ShowTooltipClicked += OnShowTooltip;
            _holder.AddDashesBarScrollView(Presenter.ViewContainer);
            _holder.AddDashesBarScrollTooltipView(_tooltipPresenter.ViewContainer);
            // Completed last, so a deferred scroll animation runs only after both views are in the
            // holder.
            _initTcs.SetResult(Unit.Nothing);
        }

        protected override void OnStop()
        {
            if (Presenter != null)
            {
                _holder.RemoveDashesBarScrollView();
                Presenter.CollectClicked -= OnCollectClicked;
                Presenter.ShowTooltipClicked -= OnShowTooltip;
                Presenter.ViewContainer.DisposeIfNotNull();
            }

            // The model subscription is removed even when no view was created.
            _service.DashesBarModelUpdated -= OnModelUpdated;
        }

        private void OnModelUpdated()
        {
            _dashesBarModel = _service.DashPointsStateModel;
            Presenter?.SetData(_dashesBarModel);
        }

        private async void OnCollectClicked(DashPointsMilestoneModel milestoneModel, DashPointsRewardModel rewardModel)
        {
            using (_overlayFactory.Show(ViewContext))
            {
                // A fresh source per click keeps one collect from completing with another click's
                // refresh.
                _refreshTcs = new TaskCompletionSource<Unit>();
                // The collect targets the bar's bundles asset, does not suppress the error popup
                // and plays no collect sound.
                var parameters = new DashesCollectParameters(DashesSubFeatureType.DashesBar, rewardModel.RewardId,
                    new[] { _dashesBarModel.BundlesAssetId }, suppressErrorPopup: false, showCollectSoundEffect: false);
                var result = await _collectRewardsCommand.Execute(this, parameters, OnRewardCollected);
                // The presenter update below waits for the refreshed model, not only for the
                // command's result.
                await _refreshTcs.Task;

                // The collect animation plays only when the command ends with Close and the
                // controller is still alive.
                if (IsControllerAlive && result == DashesPopupResult.Close)
                {
                    Presenter.RewardCollected(milestoneModel, rewardModel);
                }
            }
        }

        private async Task OnRewardCollected()
        {
            await _service.RefreshDashesBarData(string.Empty);
            // TrySetResult returns false instead of throwing if the source is already completed.
            _refreshTcs.TrySetResult(Unit.Nothing);
        }

        private void OnShowTooltip(DashPointsRewardModel rewardModel, AbstractNode node)
        {
            _tooltipPresenter.Show(rewardModel, node);
        }

        protected override void OnDispose()
        {
            // Disposes the tab subscription here as well, for the case where no reward-scroll tab
            // message ever arrived.
            _subscription.DisposeIfNotNull();
        }
    }
}
