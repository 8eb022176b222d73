/*
 * Runs the choose-your-own-feature popup. On start it fills the shared data cache from the store
 * if needed, builds the tile models, waits for the popup's remote assets, creates the popup and
 * three child controllers, and shows it. Selection changes arrive over the event bus; each one
 * triggers a payment page request, whose result is turned into a per-tile configuration and passed
 * to every child controller. A second subscription clears a mode's new label in the cache.
 * Subscriptions live from start to stop, and failed store or item setup publishes a close-popup
 * event rather than opening the popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Extensions;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using BRITEVEX.SecondCurrency.API;
using SF.Common.Controllers.Infra;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.ChooseYourOwnFeature.API;
using BRITEVEX.ChooseYourOwnFeature.Configurations;
using BRITEVEX.DynamicAssets.API;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using SF.Common.UI.ViewContext;
using BRITEVEX.ChooseYourOwnFeature.Model;
using BRITEVEX.ChooseYourOwnFeature.View;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.ChooseYourOwnFeature.Controllers
{
    public class ChooseYourOwnFeatureController : ControllerBase
    {
        private readonly IUIFactory _uiFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IDynamicAssetsService _assetsService;
        private readonly IChooseYourOwnFeatureDataCache _dataCache;
        private IPaymentPageTemplateService _paymentPageTemplateService;
        private ISecondCurrencyBalanceService _balanceService;
        private ChooseYourOwnFeaturePopup _popup;
        private ChooseYourOwnFeatureSelectorController _selectorController;
        private IControllerFactory _controllerFactory;
        /// <summary>
        /// Tile models built in OnStart and handed to the selector controller; GetItemsData returns
        /// null when the cache has no available modes.
        /// </summary>
        private List<ChooseYourOwnFeatureItemModel> _itemsData;
        private ChooseYourOwnFeatureParamsModel _currentConfiguration;
        /// <summary>
        /// Created in GetItemsData; HandleFSModeChanged uses it to build configurations, so it must
        /// exist before a selection event is handled.
        /// </summary>
        private ChooseYourOwnFeatureItemDataBuilder _dataBuilder;
        private List<IDisposable> _subscriptions;
        private IEventBusService _eventBusService;
        /// <summary>
        /// Children that receive each selection change, in the order selector, center panel, top
        /// panel.
        /// </summary>
        private List<IChooseYourOwnFeatureController> _controllers;
        private ChooseYourOwnFeatureStoreDataProvider _dataProvider;
        
        public ChooseYourOwnFeatureController(IControllerFactory controllerFactory,IEventBusService eventBusService, IUIFactory uiFactory, 
            IRemoteAssetsHandler assetsHandler, IOverlayFactory overlayFactory, ISecondCurrencyBalanceService balanceService, 
            IPaymentPageTemplateService paymentPageTemplateService, IDynamicAssetsService assetsService, IChooseYourOwnFeatureDataCache dataCache)
        {
            _paymentPageTemplateService = paymentPageTemplateService;
            _dataCache = dataCache;
            _uiFactory = uiFactory;
            _assetsHandler = assetsHandler;
            _overlayFactory = overlayFactory;
            _controllerFactory = controllerFactory;
            _itemsData = new List<ChooseYourOwnFeatureItemModel>();
            _eventBusService = eventBusService;
            _balanceService = balanceService;
            _assetsService = assetsService;
            _subscriptions = new List<IDisposable>();
            _controllers = new List<IChooseYourOwnFeatureController>();
        }

        /// <summary>
        /// The payment page type is found by scanning the id map for the tile id; if no entry
        /// matches, FirstOrDefault yields a default pair and the request uses the key type's
        /// default value. The liveness check after the await stops work when the controller shut
        /// down while the request was pending.
        /// </summary>
        public async void HandleFSModeChanged(ChooseYourOwnFeatureItemModel currentModel)
        {
            var paymentPageType = ChooseYourOwnFeatureConstants.PaymentPageTypeToId.FirstOrDefault(x => x.Value == currentModel.Id).Key;
            PaymentPageTemplateModel data = await _paymentPageTemplateService.GetPaymentPage(new []{paymentPageType});
            if (!IsControllerAlive)
            {
                Monosyne.Dev.Log.Error($"Controller {GetType()} was shut down");
                return;
            }
            // Reset first so a configuration built for an earlier tile is never forwarded for this
            // one.
            _currentConfiguration = null;
            
            // The coming-soon tile skips configuration building, and its children receive a null
            // configuration; for any other tile whose configuration cannot be built, the method
            // returns and no child is notified.
            if (currentModel.Id != ChooseYourOwnFeatureConstants.ComingSoonTileId)
            {
                _currentConfiguration = _dataBuilder.BuildParamConfigData(data, currentModel.Id);
                if (_currentConfiguration == null)
                    return;
            }
            foreach (var controller in _controllers)
            {
                controller.HandleFSModeChanged(_currentConfiguration, currentModel);
            }
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// The store request only runs while the cache is uninitialized; later opens reuse the
        /// cached modes and multipliers. A failed request or a null mode list publishes the close
        /// event instead of opening a partial popup.
        /// </summary>
        protected override async void OnStart()
        {
            if (!_dataCache.CacheInitialized)
            {
                _dataProvider = new ChooseYourOwnFeatureStoreDataProvider(_assetsService);
                if (!await _dataProvider.RequestStoreData())
                {
                    Close();
                    return;
                }
                
                _dataCache.SetData(_dataProvider.AvailableFsModes, _dataProvider.ModesWithMultipliers, _dataProvider.OptionsMultiplier);
            }
            // Subscriptions are taken before the items are built, and OnStop disposes them.
            AddSubscriptions();
            _itemsData = GetItemsData();
            if (_itemsData == null)
            {
                Close();
                return;
            }
            await CreateAndOpenPopup();
        }

        protected override void OnDispose()
        {
            if (_popup != null)
                _popup.Opened -= HandlePopupOpened;
        }
        
        private void Close()
        {
            // Closing is requested through the event bus on the FeatureInfo topic, the same topic
            // the selector publishes selection changes on; nothing is torn down directly here.
            _eventBusService.PublishSimple("FeatureInfo", "ClosePopup");
        }

        /// <summary>
        /// Popup Creation
        /// </summary>
        private async Task CreateAndOpenPopup()
        {
            // Waits for the tagged remote assets using the stop token and the handler's default
            // timeout; on failure it returns without publishing the close event.
            if (!await _assetsHandler.RequestAndWait(ChooseYourOwnFeatureConstants
                    .AssetTag, StopToken,
                    ViewContext, _overlayFactory,_assetsHandler.DefaultDownloadTimeout))
                return;

            // This liveness check and the cancellation check after the next await both stop setup
            // when the controller stopped during an await.
            if (!IsControllerAlive)
                return;
            var result = await _uiFactory.TryCreateAndInitializeAsync<ChooseYourOwnFeaturePopup>(StopToken);
            if (StopToken.IsCancellationRequested || !result.Key)
                return;
            _popup = result.Value;
            // Children are created before the Opened handler is attached and the popup is shown,
            // because HandlePopupOpened reaches into _selectorController.
            AddControllers();
            _popup.Opened += HandlePopupOpened;
            this.ShowPopup(_popup, ViewContext,
                ShowingBehaviors<AbstractNode>.EmptyShowingBehavior());
        }

        private List<ChooseYourOwnFeatureItemModel> GetItemsData()
        {
            // Store data is built before the null check; ModesWithMultipliers is copied into a new
            // list when present and left null otherwise.
            var storeData = new ChooseYourOwnFeatureStoreData(_dataCache.ModesWithMultipliers?.ToList(), _dataCache.OptionsMultiplier);
            if (_dataCache.AvailableFsModes == null)
                return null;

            _dataBuilder = new ChooseYourOwnFeatureItemDataBuilder(storeData);
            return _dataBuilder.BuildItemData(_dataCache.AvailableFsModes);
        }

        private void AddSubscriptions()
        {
            _subscriptions.Add(_eventBusService.Subscribe<ChooseYourOwnFeatureItemModel>("FeatureInfo", "SelectionChanged", HandleFSModeChanged));
            _subscriptions.Add(_eventBusService.Subscribe<int>(ChooseYourOwnFeatureConstants.RemoveNewLabelTopic,
                ChooseYourOwnFeatureConstants.RemoveNewLabelEvent, OnRemoveNewLabelFromMode));
        }

        private void OnRemoveNewLabelFromMode(int modeId)
        {
            var modeKey = ChooseYourOwnFeatureConstants.PaymentPageTypeToId
                .FirstOrDefault(x => x.Value == modeId).Key;
            // Mirrors the lookup in HandleFSModeChanged: the tile id is mapped back to its payment
            // page type, cast to int, and passed with false to clear that mode's label flag in the
            // cache.
            _dataCache.UpdateModeData((int) modeKey, false);
        }

        private void AddControllers()
        {
            // The balance is read once and handed to both the selector and top panel controllers,
            // so both start from the same value.
            var internalCurrencyBalance = _balanceService.GetCurrencyBalance((CurrencyId)10007);

            _selectorController = _controllerFactory.CreateEx<ChooseYourOwnFeatureSelectorController>(null)
                .WithContext(ViewContext).WithCanvas(_popup)
                .Set(c => c.DataItems = _itemsData)
                .Set(c => c.InternalCurrencyBalance = internalCurrencyBalance)
                .Build();

            var centerPanelController = _controllerFactory.CreateEx<ChooseYourOwnFeatureCenterPanelController>(null).WithContext(ViewContext).WithCanvas(_popup).Build();

            var topPanelController = _controllerFactory.CreateEx<ChooseYourOwnFeatureTopPanelController>(null).WithContext(ViewContext).WithCanvas(_popup)
                .Set(c => c.InternalCurrencyBalance = internalCurrencyBalance)
                .Build();
            
            // Each child is registered with AddController and also kept in _controllers, the list
            // HandleFSModeChanged iterates; a child left out of _controllers never receives
            // selection changes.
            AddController(_selectorController);
            _controllers.Add(_selectorController);
            AddController(centerPanelController);
            _controllers.Add(centerPanelController);
            AddController(topPanelController);
            _controllers.Add(topPanelController);
        }

        private void HandlePopupOpened()
        {
            // Scroll input on the selector is enabled only after the popup reports that it has
            // opened.
            if (!IsControllerAlive)
                return;
            _selectorController.EnableScrollControls();
        }

        protected override void OnStop()
        {
            // Disposing and then clearing means a later OnStart adds fresh subscriptions without
            // holding the disposed ones.
            _subscriptions?.DisposeAll();
            _subscriptions?.Clear();
        }
    }
}
