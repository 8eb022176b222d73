/*
 * Drives the open store popup. It registers an event bus request handler and creates the main and
 * navigation presenters on the given popup view. It fills them with grid data now, or once the
 * data service reports the grid built. It then wires page changes, popup-shown and buy-click
 * events, starts the stamp card and TRS child controllers, shows the popup and waits for it to
 * close. A buy click runs the purchase command and, on success, a compose command; a valid buy
 * result completes the controller. Closing the popup, or a grid-data fault, completes it with the
 * empty result instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SlotoStore.Contracts;
using BRITEVEX.SlotoStore.Presenter;
using BRITEVEX.SlotoStore.Presenter.Interfaces;
using BRITEVEX.SlotoStore.Purchase.Commands;
using BRITEVEX.SlotoStore.Purchase.Result.Commands;
using BRITEVEX.SlotoStore.ViewModel.Tiles;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info;
using BRITEVEX.StampCards.Api.Events;
using XLog;

namespace BRITEVEX.SlotoStore.Controller
{
    public class SlotoStorePopupController : ControllerWithResultBase<BuyResultBase>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotoStorePopupController));

        private readonly IPresenterFactory _presenterFactory;
        private readonly View.SlotoStorePopup _popup;
        private readonly Service.Interfaces.ISlotoStoreDataService _dataService;
        private readonly IEventBusService _eventBusService;
        private readonly IControllerFactory _controllerFactory;
        private readonly Service.SlotoStoreActionService _actionService;
        private readonly ICommandFactory _commandFactory;

        /// <summary>
        /// Holds the event bus subscription handles created in OnStart so OnStop can dispose them
        /// together.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private SlotoStorePopupPresenter _mainPresenter;
        private SlotoStoreNavigationBarPresenter _navigationPresenter;

        public SlotoStorePopupController(
            IPresenterFactory presenterFactory,
            View.SlotoStorePopup popup,
            Service.Interfaces.ISlotoStoreDataService dataService,
            IEventBusService eventBusService,
            IControllerFactory controllerFactory,
            Service.SlotoStoreActionService actionService,
            ICommandFactory commandFactory)
        {
            _presenterFactory = presenterFactory;
            _popup = popup;
            _dataService = dataService;
            _eventBusService = eventBusService;
            _controllerFactory = controllerFactory;
            _actionService = actionService;
            _commandFactory = commandFactory;
        }

        protected override void OnInitialize()
        { }

        protected override async void OnStart()
        {
            _subscriptions.Add(_eventBusService.SubscribeRequest<IsAnyOptionForOptionalCurrencyDto,IsAnyOptionForOptionalCurrencyResult>(
                "BRITEVEX.PaymentPage","IsAnyOptionForOptionalCurrency",CheckIfExistAnyOptionForOptionalCurrency));

            // Both presenters are created on the same popup view, which is seen through two
            // different view interfaces.
            _mainPresenter = _presenterFactory.Create<SlotoStorePopupPresenter, ISlotoStorePopup>(_popup);
            _navigationPresenter = _presenterFactory.Create<SlotoStoreNavigationBarPresenter, ISlotoStoreNavigationBar>(_popup);
            // This call can complete the controller synchronously when the grid data has already
            // faulted. The check right after it then disposes the popup and skips showing it.
            TrySetPresentersData();
            if (Result.IsCompleted)
            {
                _popup.Dispose();
                return;
            }

            // These handlers are attached only once the popup is going to be shown.
            _navigationPresenter.PageChanged += OnPageChanged;
            _mainPresenter.PopupShown += SlotoStorePopupWasShown;
            _actionService.OnBuyClicked += OnBuyClicked;

            InitStampCardController();
            InitTrsController(_mainPresenter);

            Log.Info("Show popup");
            // After the popup closes, a closed event is published and the controller completes
            // with the empty buy result.
            await this.ShowPopup<Unit>(_popup, _popup.ViewContext, null, StopToken);
            _eventBusService.PublishSimple("SlotoStoreEventBus.Topic", "SlotoStoreEventBus.ClosedEvent");
            Complete(EmptyBuyResult.Instance);
        }

        protected override void OnStop()
        {
            // Clearing after disposal drops the already disposed handles from the list.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            // Removing these handlers has no effect when TrySetPresentersData found the grid ready
            // and never added them.
            _dataService.GridDataBuiltEvent -= OnGridDataBuilt;
            _dataService.GridDataFaultedEvent -= OnGridDataFaulted;
            _mainPresenter.PopupShown -= SlotoStorePopupWasShown;
            _actionService.OnBuyClicked -= OnBuyClicked;

            if (_navigationPresenter != null)
            {
                _navigationPresenter.PageChanged -= OnPageChanged;
            }
            StopStampCardController();
        }

        protected override void OnDispose()
        {}

        /// <summary>
        /// Handles a buy click from a payment page tile. The tile info is cast to
        /// SlotoStorePaymentPageTileInfo, so other info types throw. A purchase status other than
        /// Success is logged and leaves the popup open.
        /// </summary>
        private async void OnBuyClicked(SlotoStoreTileContent tileContent)
        {
            var skuDataList = ((SlotoStorePaymentPageTileInfo)tileContent.Info).Bundle;

            // Each bundle SKU id string is parsed as a long with the invariant culture, so "12"
            // becomes SkuId 12 whatever the device locale is. A non-numeric id makes long.Parse
            // throw.
            var skuIds = skuDataList.Select(skuData => (SF.Common.Model.SkuId)long.Parse(skuData.SkuModel.SkuId, System.Globalization.CultureInfo.InvariantCulture)).ToArray();

            _eventBusService.Publish(
                "Payments",
                "SlotoStorePurchaseStarted",
                skuIds);

            // Passes this controller, the tile, the store transaction source type and an empty
            // string to the purchase command.
            var paymentResult = await _commandFactory.Get<SlotoStorePurchaseCommand>().Execute(this, tileContent, TransactionSourceType.SlotoStore, "");
            if (paymentResult.Status != PaymentFlowStatus.Success)
            {
                Log.Error(LogCategory.Payments, "Purchase didn't went through");
                return;
            }

            // The controller may have stopped while the purchase was in progress; the payment
            // result is then not turned into a buy result.
            if (!IsControllerAlive)
            {
                return;
            }

            var result = _commandFactory.Get<SlotoStoreComposePurchaseResultCommand>().Execute(paymentResult, tileContent);
            // The compose command signals failure by returning the shared EmptyBuyResult instance,
            // so a reference comparison detects it.
            if (result == EmptyBuyResult.Instance)
            {
                Log.Error(LogCategory.Payments, "Failed to convert PaymentFlowResult into BuyResult");
                return;
            }

            if (!IsControllerAlive)
            {
                return;
            }

            // Completing here ends the awaited Run in SlotoStoreController with this buy result.
            Complete(result);
        }

        private void SlotoStorePopupWasShown()
        {
            ShowStampsAnimation();
            _eventBusService.PublishSimple("BRITEVEX.PaymentPage", "PaymentPageWasOpened");
        }

        /// <summary>
        /// Answers the request registered in OnStart with a fixed reply. The reply reports that an
        /// option exists and carries this controller's view context id plus a minimum cost and
        /// price of 1.99. The request data and the token are not read.
        /// </summary>
        private async Task<IsAnyOptionForOptionalCurrencyResult> CheckIfExistAnyOptionForOptionalCurrency(IsAnyOptionForOptionalCurrencyDto dataArg, System.Threading.CancellationTokenSource token)
        {
            return await Task.FromResult(new IsAnyOptionForOptionalCurrencyResult()
            {
                Result = true,
                viewContextId = ViewContext.Id,
                MinCost = 1.99,
                MinPrice = 1.99
            });
        }

        /// <summary>
        /// Builds a child controller, gives it the main presenter as its TRS view and adds it to
        /// this controller.
        /// </summary>
        private void InitTrsController(View.ISlotoStoreTrsView popup)
        {
            var trsController = _controllerFactory.CreateEx<SlotoStoreTrsController>().Build();
            trsController.SetSlotoStoreTrsView(popup);
            AddController(trsController);
        }

        /// <summary>
        /// If the grid has faulted, completes with the empty result and returns before touching
        /// navigation. Otherwise it sets the grid now if ready, or subscribes to the build and
        /// fault events. In either of those two cases it then initializes the navigation buttons
        /// from the skin model.
        /// </summary>
        private void TrySetPresentersData()
        {
            if (_dataService.IsGridModelFaulted)
            {
                Complete(EmptyBuyResult.Instance);
                return;
            }

            if (_dataService.IsGridModelReady)
            {
                SetGridData(_dataService.GridModel);
            }
            else
            {
                _dataService.GridDataBuiltEvent += OnGridDataBuilt;
                _dataService.GridDataFaultedEvent += OnGridDataFaulted;
            }

            _navigationPresenter.InitButtons(_dataService.SkinModel.ButtonsPerTab);
        }

        private void OnGridDataBuilt(ViewModel.SlotoStoreGridModel gridModel)
        {
            SetGridData(gridModel);
        }

        /// <summary>
        /// A grid build failure that arrives while the popup is running completes the controller
        /// with the empty result.
        /// </summary>
        private void OnGridDataFaulted()
        {
            Complete(EmptyBuyResult.Instance);
        }

        /// <summary>
        /// Publishes the opened event with the data service's payment pages, then builds the tabs,
        /// selects LiveOffers as the starting tab and starts the store bonus countdown.
        /// </summary>
        private void SetGridData(ViewModel.SlotoStoreGridModel gridModel)
        {
            _eventBusService.Publish("SlotoStoreEventBus.Topic", "SlotoStoreEventBus.OpenedEvent", _dataService.PaymentPages);

            Log.Info("Update grid");
            _mainPresenter.InitializeTabs(gridModel);
            _mainPresenter.SetActiveTab(ViewModel.SlotoStoreSectionType.LiveOffers);
            _mainPresenter.ActivateStoreBonusCountDownTimer(_dataService.StoreBonus);
        }

        private void OnPageChanged(ViewModel.SlotoStoreSectionType pageIndex)
        {
            _mainPresenter.SetActiveTab(pageIndex);
        }

        /// <summary>
        /// Publishes the main presenter and view context id so the stamp card side can attach to
        /// this popup. StopStampCardController publishes the matching removal event in OnStop.
        /// </summary>
        private void InitStampCardController()
        {
            var eventToInitStamps = 
                new PaymentPageFaceliftStampCardProgressEventData(
                    _mainPresenter, ViewContext.Id);

            _eventBusService.Publish(
                "StampCards",
                "InitStampsPaymentPageFacelift",
                eventToInitStamps);
        }

        private void ShowStampsAnimation()
        {
            _eventBusService.PublishSimple("BRITEVEX.StampCards", "ShowPaymentPageFaceliftStampAnimations");
        }

        private void StopStampCardController()
        {
            _eventBusService.PublishSimple("BRITEVEX.StampCards", "RemovePaymentPageFaceliftStamps");
        }
    }
}
