/*
 * Root controller for the second currency. On initialization it adds an onboarding child
 * controller and subscribes to two event bus messages: purchase requests, which run a confirmation
 * controller in a child of the caller's view context, and payment page openings, which query for
 * currency options and may publish a currency view update. The subscriptions are kept in one list
 * and disposed together when the controller is disposed.
 */
using System;
using System.Collections.Generic;
using Autofac;
using EventBus;
using EventBus.Extensions;
using EventBus.Request.Subscribe;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SlotoBucks.Contracts;
using XLog;

namespace BRITEVEX.SlotoBucks.Controller
{
    public class SlotoBucksRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotoBucksRootController));
        /// <summary>
        /// Every subscription made in OnInitialize is added here so OnDispose can release all of
        /// them.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private readonly IEventBusService _eventBusService;
        private readonly IControllerRunner _runner;
        private readonly IViewContextProvider _viewContextProvider;
        private readonly IControllerFactory _controllerFactory;
        private readonly ISecondCurrencyBalanceService _balanceService;
        /// <summary>
        /// Minimum ratio of balance to MinCost for showing the balance: a balance of 50 against a
        /// MinCost of 100 gives 0.5 and passes, while 49 gives 0.49 and does not.
        /// </summary>
        private const double ToMinPriceRatioForDisplayingBalance = .5;
        /// <summary>
        /// Used as the id in the option query, the balance lookup and the view update, so all three
        /// refer to the same currency.
        /// </summary>
        private const int SlotoBucksCurrencyId = 10005;

        public SlotoBucksRootController(IEventBusService eventBusService, IControllerRunner runner,
            IViewContextProvider viewContextProvider, IControllerFactory controllerFactory,
            ISecondCurrencyBalanceService balanceService
        ) : base()
        {
            _eventBusService = eventBusService;
            _runner = runner;
            _viewContextProvider = viewContextProvider;
            _controllerFactory = controllerFactory;
            _balanceService = balanceService;
        }

        protected override void OnInitialize()
        {
            AddController(_controllerFactory.CreateEx<OnboardingController>().Build());
            // Purchase requests arriving on BRITEVEX.Payments are answered by the confirmation
            // flow below.
            _subscriptions.Add(_eventBusService.SubscribeRequest
            <PurchaseForOptionalCurrencyDto, PurchaseForOptionalCurrencyResult>(
                "BRITEVEX.Payments",
                "TryToPurchaseForOptionalCurrency",
                TryToRunConfirmPurchaseController));
            _subscriptions.Add(_eventBusService.SubscribeSimple(
                "BRITEVEX.PaymentPage",
                "PaymentPageWasOpened",
                OnPaymentPageWasOpened
            ));
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        private async System.Threading.Tasks.Task<PurchaseForOptionalCurrencyResult>
        TryToRunConfirmPurchaseController(PurchaseForOptionalCurrencyDto purchaseForOptionalCurrencyDto,
            System.Threading.CancellationTokenSource cancellationTokenSource)
        {
            // The parent is a new child of the caller's context, or null when that context is
            // missing or no longer alive.
            IViewContext parentContext = GetViewContext(purchaseForOptionalCurrencyDto.viewContextId);
            if (parentContext != null)
            {
                // The setup callback hands the request to the controller before it runs, and the
                // controller's result is returned to the requester.
                return await _runner.Run
                <SlotoBucksConfirmPurchaseController, PurchaseForOptionalCurrencyResult>
                (this,
                    controller =>
                    {
                        controller.SetPurchaseForOptionalCurrencyDto(purchaseForOptionalCurrencyDto);
                    }
                    , null, parentContext);
            }

            // Without a usable context, no UI is shown and both flags come back false.
            return new PurchaseForOptionalCurrencyResult
            {
                Accepted = false, Cancelled = false
            };
        }

        private IViewContext GetViewContext(string viewContextId)
        {
            // The TryGet result is not used; the null and IsAlive checks on the output decide the
            // outcome, and failure is logged.
            IViewContext viewContext;
            _viewContextProvider.TryGet(viewContextId, out viewContext);
            if (viewContext == null || !viewContext.IsAlive)
            {
                Log.Error($"ViewContext error!", null);
                return null;
            }

            return viewContext.CreateChild();
        }

        private async void OnPaymentPageWasOpened()
        {
            IsAnyOptionForOptionalCurrencyResult isAnyOptionForOptionalResult = await _eventBusService
                .PublishRequestSafe<IsAnyOptionForOptionalCurrencyResult>(
                    "BRITEVEX.PaymentPage",
                    "IsAnyOptionForOptionalCurrency",
                    new IsAnyOptionForOptionalCurrencyDto()
                    {
                        currencyId = SlotoBucksCurrencyId
                    }
                );
            // Result short-circuits the ratio check. The division is done in double, so a MinCost
            // of 0 with a positive balance gives infinity and passes, while a zero balance over
            // zero gives NaN and fails.
            if (isAnyOptionForOptionalResult.Result ||
                _balanceService.GetCurrencyBalance((CurrencyId)SlotoBucksCurrencyId) / isAnyOptionForOptionalResult.MinCost >= ToMinPriceRatioForDisplayingBalance)
            {
                // The payload is the currency id itself, cast to CurrencyId.
                _eventBusService.Publish(
                    "BRITEVEX.SecondCurrency",
                    "UpdateCurrencyViewById",
                    (CurrencyId)SlotoBucksCurrencyId
                );
            }
        }
    }
}
