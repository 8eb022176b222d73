/*
 * Shows the extra benefits box on one payment page when that page's set-benefits event arrives,
 * and tears it down on stop. OnStart requests the box resources, announces the controller and
 * subscribes. Each matching event then runs a chain of awaits: refresh the dynamic benefit assets,
 * fetch the lootbox link, wait for resources, wait for stamp card progress when a stamp benefit is
 * present, and finally build the view. After every await the controller checks that it is still
 * alive, because a stop can happen in the middle of the chain. OnStop unhooks the lootbox handler,
 * clears the dynamic assets, disposes both subscriptions and asks stamp cards to remove their
 * part.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using EventBus.Serializable;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.ExtraBenefitsBox.Api.Events;
using BRITEVEX.ExtraBenefitsBox.Contracts;
using BRITEVEX.ExtraBenefitsBox.View;
using BRITEVEX.ExtraBenefitsBox.View.Customizer;
using BRITEVEX.ExtraBenefitsBox.View.Model;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.StampCards.Api.Events;
using SF.Common.Controllers.Infra;
using SF.Common.Env;
using SF.Common.View;
using XLog;

namespace BRITEVEX.ExtraBenefitsBox.Controller
{
    public class ExtraBenefitsBoxController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ExtraBenefitsBoxController");

        /// <summary>
        /// Name of the asset whose value is read as the lootbox link.
        /// </summary>
        private const string LootboxLinkAssetName = "lootboxUrl";

        private readonly ExtraBenefitsBoxCustomizer _extraBenefitsBoxCustomizer;
        private readonly IEventBusService _eventBusService;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly UIFactory _uiFactory;
        private readonly View.Utils.FadeFramingWithTouchProcessor.Factory _fadingFactory;
        private readonly PaymentPageTemplate.Model.BenefitAdjuster.PaymentPageTemplateBenefitAdjuster _paymentPageTemplateBenefitAdjuster;
        private readonly ICommandFactory _commandFactory;
        private readonly IDynamicAssetsService _assetsService;
        private readonly IBrowser _browser;

        /// <summary>
        /// Set through WithPageType. Incoming events and stamp-card replies are compared against
        /// this value, and those for other page types are ignored.
        /// </summary>
        private PaymentPageType _pageType;

        /// <summary>
        /// OnStart creates the set-benefits subscription. The stamp subscription is created only
        /// when an event carries the stamp sku, so it can still be null at stop.
        /// </summary>
        private IDisposable _setExtraBenefitsOnViewSubscription;
        private IDisposable _stampCardsShownSubscription;


        public ExtraBenefitsBoxController(
            ExtraBenefitsBoxCustomizer extraBenefitsBoxCustomizer,
            IEventBusService eventBuService,
            IRemoteAssetsHandler remoteAssetsHandler,
            UIFactory uiFactory,
            View.Utils.FadeFramingWithTouchProcessor.Factory fadingFactory,
            PaymentPageTemplate.Model.BenefitAdjuster.PaymentPageTemplateBenefitAdjuster paymentPageTemplateBenefitAdjuster,
            ICommandFactory commandFactory,
            IDynamicAssetsService assetsService,
            IBrowser browser)
        {
            _extraBenefitsBoxCustomizer = extraBenefitsBoxCustomizer;
            _eventBusService = eventBuService;
            _remoteAssetsHandler = remoteAssetsHandler;
            _uiFactory = uiFactory;
            _fadingFactory = fadingFactory;
            _paymentPageTemplateBenefitAdjuster = paymentPageTemplateBenefitAdjuster;
            _commandFactory = commandFactory;
            _assetsService = assetsService;
            _browser = browser;
        }

        /// <summary>
        /// Call this before events arrive. Until then _pageType holds the enum's default value, and
        /// events are filtered against that.
        /// </summary>
        public void WithPageType(PaymentPageType pageType)
        {
            _pageType = pageType;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            Log.Info("Start Extra Benefits Box controller");

            // Requested at start so loading can begin before any event arrives.
            // SetExtraBenefitsOnView later waits on the same "extra_benefits_box" key.
            _remoteAssetsHandler.RequestResources("extra_benefits_box");

            _eventBusService.PublishSimple("ExtraBenefitsBox", "Initialized");
            _setExtraBenefitsOnViewSubscription = _eventBusService.Subscribe<SetExtraBenefitsBoxEventData>(
                "ExtraBenefitsBox",
                "ExtraBenefitsBox.SetExtraBenefitsOnView",
                SetBenefitBox);

            _extraBenefitsBoxCustomizer.LootboxClicked += HandleLootboxClicked;
        }

        private void HandleLootboxClicked(ExtraBenefitsMoreInfoItemModel model)
        {
            _browser.BrowseUri(model.Url);
        }

        protected override void OnStop()
        {
            Log.Info("Stop Extra Benefits Box controller");

            // OnStart adds this handler on every start. Without this removal, a restart would
            // leave two handlers, and each click would open the link twice.
            _extraBenefitsBoxCustomizer.LootboxClicked -= HandleLootboxClicked;
            ClearDynamicAssets();

            _setExtraBenefitsOnViewSubscription.DisposeIfNotNull();
            _stampCardsShownSubscription.DisposeIfNotNull();

            // Sent on every stop with the current _pageType, even when no stamp card was
            // initialized.
            DeinitStampCardController();
        }

        protected override void OnDispose()
        {
        }

        private async void SetBenefitBox(SetExtraBenefitsBoxEventData extraBenefitsBoxBoxEventData)
        {
            // Events for other payment pages are dropped, so controllers with different page types
            // can share the same channel.
            if (extraBenefitsBoxBoxEventData.PaymentPageType != _pageType)
            {
                return;
            }

            await SetExtraBenefitsOnView(extraBenefitsBoxBoxEventData);
        }

        private async Task SetExtraBenefitsOnView(SetExtraBenefitsBoxEventData extraBenefitsBoxBoxEventData)
        {
            await UpdateDynamicAssets();

            // The controller may have been stopped during the await. Returning here keeps a
            // stopped controller from fetching assets and building a view.
            if (!IsControllerAlive)
            {
                Log.Info($"Start Extra Benefits Box controller cancelled before initialization");
                return;
            }

            var lootboxUrl = await GetLootboxLink(extraBenefitsBoxBoxEventData.AssetId);

            if (!IsControllerAlive)
            {
                Log.Info($"Start Extra Benefits Box controller cancelled before initialization");
                return;
            }

            ExtraBenefitsMoreInfoItemModel infoItemModel = null;
            // A view info model is created only when the link parses as an absolute URI. Otherwise
            // null is passed on to SetBenefits.
            if (Uri.TryCreate(lootboxUrl, UriKind.Absolute, out var uriResult))
            {
                infoItemModel = new ExtraBenefitsMoreInfoItemModel(uriResult.AbsoluteUri);
            }

            // Waits on the resources requested in OnStart. The result is checked only after stamp
            // progress, so stamp cards still start when loading failed.
            bool resourceLoaded = await _remoteAssetsHandler.RequestAndWait("extra_benefits_box", StopToken);

            if (!IsControllerAlive)
            {
                Log.Info($"Start Extra Benefits Box controller cancelled before initialization");
                return;
            }

            await ShowStampCardProgress(extraBenefitsBoxBoxEventData);

            // The final gate also needs loaded resources and a container that was not disposed
            // while waiting, because the view is added to that container.
            if (!IsControllerAlive || !resourceLoaded || extraBenefitsBoxBoxEventData.Container.IsDisposed)
            {
                Log.Info($"Start Extra Benefits Box controller, resources {(resourceLoaded ? "are" : "are not")} loaded");
                return;
            }

            ShowExtraBenefitsBox(extraBenefitsBoxBoxEventData, infoItemModel);
        }

        private Task ShowStampCardProgress(SetExtraBenefitsBoxEventData extraBenefitsBoxBoxEventData)
        {
            var taskCompletionSource = new TaskCompletionSource<Unit>();
            var benefits = extraBenefitsBoxBoxEventData.Benefits;

            // Stamp progress is awaited only when some benefit has this SkuId. In that case the
            // task completes when stamp cards report back for this page type. In every other case
            // it is returned already complete.
            if (benefits.Any(benefit => (int)benefit.SkuId == 10008))
            {
                // The subscription is stored in a single field, so an earlier one is disposed
                // before a second event with this sku replaces the reference.
                _stampCardsShownSubscription.DisposeIfNotNull();
                // Subscribed before InitStampCardController publishes, so a reply to the init
                // event cannot arrive before the handler exists.
                _stampCardsShownSubscription = _eventBusService.SubscribeDeserializableData<ExtraBenefitsBoxStampsShownDto>(
                    "BRITEVEX.StampCards",
                    "ExtraBenefitsBoxStampsShown",
                    OnExtraBenefitsBoxStampsShown(taskCompletionSource));

                InitStampCardController(extraBenefitsBoxBoxEventData);
            }
            else
            {
                taskCompletionSource.TrySetResult(Unit.Nothing);
            }

            return taskCompletionSource.Task;
        }

        private Action<ExtraBenefitsBoxStampsShownDto> OnExtraBenefitsBoxStampsShown(TaskCompletionSource<Unit> taskCompletionSource)
        {
            // TrySetResult makes repeated replies harmless: the first matching reply completes the
            // task, and later ones do nothing.
            return stampsShownDto =>
            {
                if (stampsShownDto.PaymentPageType == (int)_pageType)
                {
                    taskCompletionSource.TrySetResult(Unit.Nothing);
                }
            };
        }

        private void InitStampCardController(SetExtraBenefitsBoxEventData extraBenefitsBoxBoxEventData)
        {
            // Hands stamp cards the container, the page type and the controller's StopToken.
            var initStampsExtraBenefitsBoxEvent = new ExtraBenefitsBoxStampCardProgressEventData(extraBenefitsBoxBoxEventData.Container, extraBenefitsBoxBoxEventData.PaymentPageType, StopToken);

            _eventBusService.Publish("StampCards", "InitStampsExtraBenefitsBox", initStampsExtraBenefitsBoxEvent);
        }

        private void DeinitStampCardController()
        {
            _eventBusService.SerializeAndPublish(
                "BRITEVEX.StampCards",
                "RemoveExtraBenefitsBoxStamps",
                new RemoveExtraBenefitsBoxStampsDto { PaymentPageType = (int)_pageType });
        }

        private void ShowExtraBenefitsBox(
            SetExtraBenefitsBoxEventData extraBenefitsBoxBoxEventData,
            ExtraBenefitsMoreInfoItemModel extraBenefitsMoreInfoItemModel)
        {
            ExtraBenefitsBoxView view = _uiFactory.Create<ExtraBenefitsBoxView>(autoRetainView: true);

            var container = extraBenefitsBoxBoxEventData.Container;
            var benefits = extraBenefitsBoxBoxEventData.Benefits;

            // The benefits go through the adjuster before the customizer receives them in
            // SetBenefits.
            _paymentPageTemplateBenefitAdjuster.AdjustKeyBenefitsAmount(
                PaymentPageTemplate.Model.BenefitAdjuster.PaymentPageTemplateBenefitAdjusterType.ExtraBenefitBox,
                benefits);

            // This page type comes from the event, but it equals _pageType because SetBenefitBox
            // already filtered on it.
            var pageType = extraBenefitsBoxBoxEventData.PaymentPageType;
            _extraBenefitsBoxCustomizer.SetPaymentPageType(pageType);
            _extraBenefitsBoxCustomizer.SetView(view);
            _extraBenefitsBoxCustomizer.WithFade(_fadingFactory);
            _extraBenefitsBoxCustomizer.TryToAddToHierarchy(container);
            _extraBenefitsBoxCustomizer.SetBenefits(benefits, extraBenefitsMoreInfoItemModel);

            Log.Info("Show Extra Benefits Box");
        }

        private Task UpdateDynamicAssets()
        {
            // The command is fetched from the factory on each call and given StopToken.
            var collectDynamicBenefitAssetsCommand = _commandFactory
                .Get<PaymentPageTemplate.API.DynamicIconsContract.ICollectDynamicBenefitAssetsCommand>();

            return collectDynamicBenefitAssetsCommand.Execute(StopToken);
        }

        private Task<string> GetLootboxLink(string assetId)
        {
            // An invalid asset id skips the assets service and returns an already completed empty
            // result.
            if (AssetIdValidationModel.IsValid(assetId))
            {
                return _assetsService.GetAsset<string>(new[] { assetId }, LootboxLinkAssetName, StopToken);
            }

            return Task.FromResult(string.Empty);
        }

        private void ClearDynamicAssets()
        {
            // Called from OnStop to dispose the dynamic benefit icons. Unlike the collect command,
            // it runs without a token.
            var disposeDynamicBenefitIconsCommand = _commandFactory
                .Get<PaymentPageTemplate.API.DynamicIconsContract.IDisposeDynamicBenefitIconsCommand>();

            disposeDynamicBenefitIconsCommand.Execute();
        }
    }
}
