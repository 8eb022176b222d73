/*
 * Decides when to show two one-time onboarding flows and launches the child controllers that
 * display them. On initialize, each flow is skipped if its settings flag says it was already
 * shown. Otherwise the flow subscribes to event-bus notifications and, if its remote assets are
 * not yet available, pre-requests them when the user qualifies: a bonus carrying SKU id 200031 for
 * the main flow, or a positive currency balance for the payment-page flow. An Inbox navigation
 * runs ShowOnboardingController, and a payment-page open runs ShowPaymentPageOnboardingController
 * when an option's minimum price fits the balance. OnDispose releases whatever is still held.
 */
using EventBus;
using EventBus.Extensions;
using Monosyne.Components;
using Monosyne.Content.Scene.V3;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.Navigation;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SlotoBucks.Contracts;
using BRITEVEX.SlotoBucks.Settings;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using System;
using System.Collections.Generic;
using System.Linq;


namespace BRITEVEX.SlotoBucks.Controller
{
    public class OnboardingController : ControllerBase
    {
        private const string OnBoardingAssetTag = "sloto_bucks_onboarding";
        private const string OnBoardingPaymentPageAssetTag = "sloto_bucks_payment_page_onboarding";

        private readonly IEventBusService _eventBusService;
        private readonly IControllerRunner _runner;
        private readonly IUserBonusService _userBonusService;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IViewContextProvider _viewContextProvider;
        private readonly SlotoBucksOnboardingSettings _slotoBucksOnboardingSettings;
        private readonly INavigationStack _navigationStack;
        private readonly ISecondCurrencyBalanceService _balanceService;

        /// <summary>
        /// Tokens for the main-flow subscriptions, released together when MainOnboardingShown
        /// arrives or on dispose.
        /// </summary>
        private readonly List<IDisposable> _onBoardingSubscriptionTokens = new List<IDisposable>();
        /// <summary>
        /// Tokens for the payment-page subscription, released once that onboarding has run or on
        /// dispose.
        /// </summary>
        private readonly List<IDisposable> _onBoardingPaymentPageSubscriptionTokens = new List<IDisposable>();

        public OnboardingController(IEventBusService eventBusService,
                                    IControllerRunner runner,
                                    IUserBonusService userBonusService,
                                    IRemoteAssetsHandler remoteAssetsHandler,
                                    IViewContextProvider viewContextProvider,
                                    SlotoBucksOnboardingSettings slotoBucksOnboardingSettings,
                                    INavigationStack navigationStack,
                                    ISecondCurrencyBalanceService balanceService)
        {
            _eventBusService = eventBusService;
            _runner = runner;
            _userBonusService = userBonusService;
            _remoteAssetsHandler = remoteAssetsHandler;
            _viewContextProvider = viewContextProvider;
            _slotoBucksOnboardingSettings = slotoBucksOnboardingSettings;
            _navigationStack = navigationStack;
            _balanceService = balanceService;
        }

        protected override void OnInitialize()
        {
            InitializeSlotoBucksOnboarding();
            InitializePaymentPageOnboarding();
        }

        private void InitializeSlotoBucksOnboarding()
        {
            // Once this flag is true, the main flow makes no subscriptions and no asset requests
            // for the life of this controller.
            if (_slotoBucksOnboardingSettings.IsSlotoBucksOnboardingShown.Value)
            {
                return;
            }

            // These subscriptions come before the asset check, so the Inbox trigger and the shown
            // notification are handled even when the assets are already present.
            _onBoardingSubscriptionTokens.Add(_eventBusService.SubscribeDeserializableData<NavigatedToPageInfo>("BRITEVEX.PlayerProfile", "NavigatedToPage", OnNavigatedToPageNotification));
            _onBoardingSubscriptionTokens.Add(_eventBusService.SubscribeSimple("BRITEVEX.SlotoBucks", "MainOnboardingShown", OnMainOnboardingShownNotification));

            // Assets already present means no request is needed and no BonusReady listener is
            // attached.
            if (_remoteAssetsHandler.IsAssetsAvailable(OnBoardingAssetTag))
            {
                return;
            }

            if (IsSlotoBucksRewardAvailable())
            {
                _remoteAssetsHandler.RequestResources(OnBoardingAssetTag);
            }
            else
            {
                // There is no qualifying bonus yet, so the code waits for BonusReady, which
                // requests the assets once a matching bonus arrives.
                _userBonusService.BonusReady += UserBonusService_OnBonusReady;
            }
        }

        private void OnMainOnboardingShownNotification()
        {
            // Setting the flag makes later initializations skip this flow. Disposing the tokens
            // stops further Inbox visits from starting the onboarding again.
            _slotoBucksOnboardingSettings.IsSlotoBucksOnboardingShown.Value = true;
            _onBoardingSubscriptionTokens.DisposeAll();
        }

        private void InitializePaymentPageOnboarding()
        {
            if (_slotoBucksOnboardingSettings.IsSlotoBucksPaymentPageOnboardingShown.Value)
            {
                return;
            }

            // This is subscribed before the asset check, for the same reason as the main flow: the
            // page-open handler must run whether or not the assets were pre-fetched.
            _onBoardingPaymentPageSubscriptionTokens.Add(_eventBusService.SubscribeSimple("BRITEVEX.PaymentPage", "PaymentPageWasOpened", OnPaymentPageWasOpened));

            if (_remoteAssetsHandler.IsAssetsAvailable(OnBoardingPaymentPageAssetTag))
            {
                return;
            }

            // Assets are pre-fetched only for a balance above zero. With no pre-fetch, the child
            // controller still loads them itself through RequestAndWait.
            if (_balanceService.GetCurrencyBalance(CurrencyId.SlotoBucks) > 0)
            {
                _remoteAssetsHandler.RequestResources(OnBoardingPaymentPageAssetTag);
            }
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Removing a handler that was never added, or was already removed, has no effect in
            // C#, so this is valid on every path.
            _userBonusService.BonusReady -= UserBonusService_OnBonusReady;
            _onBoardingSubscriptionTokens.DisposeAll();
            _onBoardingPaymentPageSubscriptionTokens.DisposeAll();
        }

        private void UserBonusService_OnBonusReady(UserBonus userBonus)
        {
            // Only a bonus containing SKU id 200031 triggers the request. The handler then removes
            // itself, so it requests at most once.
            if (userBonus.SkuUnits.Any(dto => (int)dto.skuId == 200031))
            {
                _remoteAssetsHandler.RequestResources(OnBoardingAssetTag);
                _userBonusService.BonusReady -= UserBonusService_OnBonusReady;
            }
        }

        /// <summary>
        /// Starts the onboarding only for the Inbox page, a live view context and an available
        /// reward. Each early return leaves the subscription in place for the next navigation.
        /// </summary>
        private async void OnNavigatedToPageNotification(NavigatedToPageInfo data)
        {
            if (data.PageName != "Inbox")
            {
                return;
            }

            var viewContext = GetViewContext(data.ViewContextId);

            if (viewContext == null)
            {
                return;
            }

            if (!IsSlotoBucksRewardAvailable())
            {
                return;
            }

            // The source's Cancel is wrapped in an ActionCancellable and registered with the
            // navigation stack, so the stack can cancel the child run. It is unregistered once
            // Run's task completes.
            var navigationTokenSource = new System.Threading.CancellationTokenSource();
            var navigationRegistration = new ActionCancellable(navigationTokenSource.Cancel);

            _navigationStack.Register(navigationRegistration);

            await _runner.Run<ShowOnboardingController, Monosyne.Unit>(this, controller => { controller.WithAssetTag(OnBoardingAssetTag); },
                                                                       null, viewContext, navigationTokenSource.Token);

            _navigationStack.Unregister(navigationRegistration);
        }

        /// <summary>
        /// Returns a new child of the named context, or null when the id is unknown or the context
        /// is no longer alive. TryGet's bool is ignored because the out value itself is
        /// null-checked.
        /// </summary>
        private IViewContext GetViewContext(string viewContextId)
        {
            _viewContextProvider.TryGet(viewContextId, out var oldViewContext);

            if (oldViewContext == null || !oldViewContext.IsAlive)
            {
                return null;
            }

            return oldViewContext.CreateChild(default);
        }

        private bool IsSlotoBucksRewardAvailable()
        {
            // Asks for bonuses of every BonusTypeId value. The method returns true as soon as one
            // bonus contains SKU id 200031, and false when there are no bonuses or none match.
            var rewards = Enum.GetValues(typeof(BonusTypeId)).Cast<BonusTypeId>().ToArray();
            var bonuses = _userBonusService.GetBonuses(rewards);
            var isReady = false;

            foreach (var bonus in bonuses)
            {
                // Each iteration overwrites isReady, but the break on true keeps the result equal
                // to "any bonus matches".
                isReady = bonus.SkuUnits.Any(sku => (int)sku.skuId == 200031);

                if (isReady)
                {
                    break;
                }
            }

            return isReady;
        }
        
        private async void OnPaymentPageWasOpened()
        {
            // Asks the payment page whether any option accepts this currency.
            var result = await _eventBusService.PublishRequestSafe<IsAnyOptionForOptionalCurrencyResult>("BRITEVEX.PaymentPage", "IsAnyOptionForOptionalCurrency",
                                                                                                         new IsAnyOptionForOptionalCurrencyDto { currencyId = (int)CurrencyId.SlotoBucks });
            
            // Proceeds only if such an option exists and its MinPrice fits the balance. For
            // example, MinPrice 50 with balance 80 shows the onboarding, while balance 40 does
            // not.
            if (result.Result && result.MinPrice <= _balanceService.GetCurrencyBalance(CurrencyId.SlotoBucks))
            {
                var viewContext = GetViewContext(result.viewContextId);

                if (viewContext == null)
                {
                    return;
                }

                await _runner.Run<ShowPaymentPageOnboardingController, Monosyne.Unit>(this, controller => { controller.WithAssetTag(OnBoardingPaymentPageAssetTag); },
                                                                                     null, viewContext, StopToken);
                
                // The flag is set and the subscription dropped only after the child's Run
                // completes. An open that is skipped here keeps the subscription for the next
                // payment-page open.
                _slotoBucksOnboardingSettings.IsSlotoBucksPaymentPageOnboardingShown.Value = true;
                _onBoardingPaymentPageSubscriptionTokens.DisposeAll();
                _onBoardingPaymentPageSubscriptionTokens.Clear();
            }
        }
    }
}
