/*
 * Controller for the feature's machine icon. After every feature state provider's Initialize has
 * finished, it picks the highest-priority available provider and follows that provider's progress.
 * It refreshes the icon on any provider state change or progress update. Each refresh publishes
 * start and finish events around fetching an optional custom icon, preparing the extra-spins
 * payment page for failed progress, and pushing data to the presenter. A click opens the arena
 * under an overlay, and further clicks are ignored until that request ends.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.ChallengeRules.API;
using BRITEVEX.CommonViews.Extensions;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.Dashes.MachineIcon.Contracts;
using BRITEVEX.Dashes.MachineIcon.View;
using BRITEVEX.Dashes.MachineIcon.View.Presenter;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.EventBusExtensions.Params.MachineBottomPanel;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.Dashes.MachineIcon.Controller
{
    public class DashesMachineIconController : DashesViewControllerBase<
        DashesMachineIconPresenter, DashesMachineIcon, IDashesMachineIcon>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("DashesMachineIconController");

        private readonly GetBottomPanelPlaceHolderContentRequest _contentRequest;
        private readonly Dashes.Common.Data.IDashesFeatureStateProvider[] _featureStateProviders;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IOverlayFactory _overlayFactory;

        /// <summary>
        /// Set by PickCurrentStateProvider and null when no provider is available; the properties
        /// below then fall back to NoData, an empty string and the enum default.
        /// </summary>
        private Dashes.Common.Data.IDashesFeatureStateProvider _currentProvider;

        public DashesMachineIconController(
            GetBottomPanelPlaceHolderContentRequest contentRequest,
            Dashes.Common.Data.IDashesFeatureStateProvider[] featureStateProviders,
            IEventBusPublisher eventBusPublisher,
            IPresenterFactory presenterFactory,
            IDynamicAssetsService dynamicAssetsService,
            IRemoteAssetsHandler assetsHandler,
            IOverlayFactory overlayFactory) : base(
            presenterFactory, assetsHandler)
        {
            _contentRequest = contentRequest;
            _featureStateProviders = featureStateProviders;
            _eventBusPublisher = eventBusPublisher;
            _dynamicAssetsService = dynamicAssetsService;
            _overlayFactory = overlayFactory;
        }

        protected override string AssetsTag => "dashes_machine_icon";

        /// <summary>
        /// Each read goes through the current provider, so after a switch these reflect the new
        /// provider.
        /// </summary>
        protected ChallengeRulesModel Progress =>
            _currentProvider?.ProgressProvider?.Progress ?? ChallengeRulesModel.NoData;

        protected string MissionDescription => _currentProvider?.ProgressProvider?.MissionDescription ?? string.Empty;
        protected Dashes.Common.Data.MissionType MissionType => _currentProvider?.ProgressProvider?.MissionType ?? default(Dashes.Common.Data.MissionType);

        protected override async Task<bool> PrepareData()
        {
            // All providers initialize concurrently; a faulting Initialize faults the whole
            // preparation.
            await Task.WhenAll(_featureStateProviders.Select(p => p.Initialize()));
            return true;
        }

        protected override void SetViewData()
        {
            // Attached once here and removed in OnDispose; any provider's state change re-picks
            // the current provider.
            _featureStateProviders.Each(p => p.StateChanged += OnStateChanged);
            UpdateWidgetData();
        }

        private void UpdateWidgetData()
        {
            PickCurrentStateProvider();
            // The presenter receives the mission info again on every update, so it matches the
            // provider just picked.
            Presenter.WithParameters(TryShowExtendSpinsTooltip, MissionDescription, MissionType, ViewContext, StopToken);
            UpdateWidget();
        }

        /// <summary>
        /// Runs fire-and-forget from the event handlers. Progress is re-read after each await, so a
        /// provider switch mid-update changes what the later steps see.
        /// </summary>
        private async void UpdateWidget()
        {
            _eventBusPublisher.PublishSimple("BRITEVEX.Dashes.MachineIcon",
                "MachineIconUpdateStarted");
            Stream customIcon = null;
            // A custom icon is fetched only when there is progress data and its asset keys pass
            // validation; otherwise the presenter gets null.
            if (!Progress.HasNoData && AssetIdValidationModel.AreValid(Progress.AssetKeys))
            {
                customIcon = await PrepareCustomIcon();
            }

            // IsControllerAlive is rechecked after each await, because the controller may have
            // stopped while waiting.
            if (IsControllerAlive && Progress.IsFailed)
            {
                await PrepareExtraSpinsPaymentPage();
            }

            if (IsControllerAlive)
            {
                await Presenter.SetData(Progress, customIcon);
            }

            // Published whether or not the presenter was updated, so the start event is paired
            // with this one on normal completion.
            _eventBusPublisher.PublishSimple("BRITEVEX.Dashes.MachineIcon",
                "MachineIconUpdateFinished");
        }

        private Task<Stream> PrepareCustomIcon()
        {
            var assetKeys = Progress.AssetKeys;
            return _dynamicAssetsService.GetAssetWithCache<Stream>(assetKeys,
                "icon_gift_box",
                StopToken);
        }

        private async Task TryShowExtendSpinsTooltip(ChallengeRulesModel model, Vector2D position)
        {
            var dto = new ExtendedSpinsRequestDto {X = position.X, Y = position.Y};
            await _eventBusPublisher.PublishRequestWithoutResponseSafe("BRITEVEX.Dashes.RegularChallenges",
                "HandleExtendedSpins", dto);
        }

        private Task PrepareExtraSpinsPaymentPage()
        {
            // Sends the failed progress as its integer Percentage.
            var dto = new ExtendedSpinsPageRequestDto {Progress = Progress.Percentage};
            return _eventBusPublisher.PublishRequestWithoutResponseSafe("BRITEVEX.Dashes.RegularChallenges",
                "PrepareExtendedSpinsPaymentPageData", dto);
        }

        private void PickCurrentStateProvider()
        {
            // The highest Priority among available providers wins. Ties keep array order because
            // OrderByDescending is stable, and if none is available the field becomes null.
            _currentProvider = _featureStateProviders
                .OrderByDescending(p => p.Priority)
                .FirstOrDefault(p => p.IsAvailable);
            SubscribeOnProgress();
        }

        private void SubscribeOnProgress()
        {
            if (_currentProvider == null)
            {
                Log.Warn("_currentProvider == null");
                return;
            }
            // Detaching first keeps re-picking the same provider from stacking OnProgressUpdated
            // handlers.
            UnsubscribeFromProgress();
            Log.Warn($"SubscribeOnCurrentProvider on progress: {_currentProvider.ProgressProvider.Progress}");
            _currentProvider.ProgressProvider.Progress.ProgressUpdated += OnProgressUpdated;
        }

        private void UnsubscribeFromProgress()
        {
            if (_currentProvider == null)
            {
                return;
            }

            _currentProvider.ProgressProvider.Progress.ProgressUpdated -= OnProgressUpdated;
        }

        private void OnStateChanged()
        {
            Log.Info("OnStateChanged");
            // Must run before UpdateWidgetData, while the field still holds the old provider,
            // because picking overwrites it.
            UnsubscribeFromProgress();
            UpdateWidgetData();
        }

        private void OnProgressUpdated()
        {
            Log.Info("OnProgressUpdated");
            UpdateWidget();
        }

        protected override void ProcessView()
        {
            // Answers the placeholder content request with the presenter's view container.
            _contentRequest.ResponseHandler(Presenter.ViewContainer);
            SubscribeOnIconClick();
        }

        private void SubscribeOnIconClick()
        {
            // Removing first keeps at most one OnIconClicked handler attached.
            UnsubscribeFromIconClick();
            if (Presenter != null)
            {
                Presenter.IconClicked += OnIconClicked;
            }
        }

        private void UnsubscribeFromIconClick()
        {
            if (Presenter != null)
            {
                Presenter.IconClicked -= OnIconClicked;
            }
        }

        private void OnIconClicked()
        {
            // Detaching while the arena request runs makes repeat clicks do nothing; the handler
            // is reattached through Then once OpenArena completes.
            UnsubscribeFromIconClick();
            OpenArena().Then(SubscribeOnIconClick, StopToken);
        }

        private async Task OpenArena()
        {
            // The using block disposes the overlay when the request completes or throws.
            using (_overlayFactory.Show(ViewContext))
            {
                await _eventBusPublisher.PublishRequestWithoutResponseSafe("BRITEVEX.Dashes",
                    "OpenDashesArena", new OpenDashesArenaDto());
            }
        }

        protected override void OnDispose()
        {
            // Undoes the subscriptions from SetViewData, SubscribeOnProgress and
            // SubscribeOnIconClick, then removes the view container from its parent if one exists.
            _featureStateProviders.Each(p => p.StateChanged -= OnStateChanged);
            UnsubscribeFromProgress();
            UnsubscribeFromIconClick();
            if (Presenter?.ViewContainer != null)
            {
                Presenter.ViewContainer.RemoveFromParent();
            }
        }
    }
}
