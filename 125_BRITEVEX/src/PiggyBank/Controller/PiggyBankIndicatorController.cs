/*
 * Owns the piggy bank button in the indicator container and keeps its look in step with the lock
 * state, the fill state and promotion events. On start it builds the button through the view
 * factory if the segment allows it. If the piggy is unlocked, it subscribes to the service's
 * full-state event and to bus events and adds a quick-buy child controller; otherwise it shows the
 * locked look and marks the intro popup as shown. A level-up subscription performs the unlock
 * subscriptions later, once, guarded by _wasShownUnlockedState. Promotion events that arrive
 * before the button exists trigger a shared lazy creation.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.PiggyBank.API.Command;
using BRITEVEX.PiggyBank.API.Events;
using BRITEVEX.PiggyBank.API.Service;
using BRITEVEX.PiggyBank.View.Factory;
using BRITEVEX.PiggyBank.View.Indicator;
using BRITEVEX.Promotions.Contracts.View;
using XLog;

namespace BRITEVEX.PiggyBank.Controller
{
    public class PiggyBankIndicatorController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("PiggyBankIndicatorController");
        private readonly IControllerFactory _controllerFactory;
        private readonly CommandFactory _commandFactory;
        private readonly IPiggyBankService _piggyBankService;
        private readonly IPiggyBankSettings _piggyBankSetting;
        private readonly IEventBusService _eventBusService;
        private readonly ContainerNode _indicationContainer;
        private readonly IPiggyBankViewFactory _viewFactory;

        /// <summary>
        /// Set only by SubscribeForEventBus and cleared on unsubscribe. Null means no bus
        /// subscriptions are active, so UnsubscribeFromEventBus can run more than once.
        /// </summary>
        private List<IDisposable> _eventBusPromoSubscriptions;
        /// <summary>
        /// Null until CreatePiggyButton succeeds, and it stays null when the segment disables the
        /// piggy. Uses either check for null or go through the UpdateIndication path.
        /// </summary>
        private IPiggyBankIndicator _piggyBankButton;
        private IPiggyPromotionView _piggyPromo;
        private IDisposable _levelUpSubscription;
        /// <summary>
        /// Records that the unlocked subscriptions were made, so a later level-up does not
        /// subscribe a second time.
        /// </summary>
        private bool _wasShownUnlockedState;
        /// <summary>
        /// The in-flight lazy creation shared by concurrent badge updates. It is reset to null once
        /// that creation finishes.
        /// </summary>
        private Task _pendingButtonCreation;

        public PiggyBankIndicatorController(ContainerNode indicationContainer, IControllerFactory controllerFactory,
            CommandFactory commandFactory, IPiggyBankService piggyBankService, IPiggyBankSettings piggyBankSettings,
            IEventBusService eventBusService, IPiggyBankViewFactory viewFactory)
        {
            _controllerFactory = controllerFactory;
            _commandFactory = commandFactory;
            _piggyBankService = piggyBankService;
            _piggyBankSetting = piggyBankSettings;
            _indicationContainer = indicationContainer;
            _eventBusService = eventBusService;
            _viewFactory = viewFactory;
        }

        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// async void: the base class cannot await this. The IsControllerAlive check after the
        /// await drops the rest of the start if the controller stopped while the button was
        /// loading.
        /// </summary>
        protected override async void OnStart()
        {
            await CreatePiggyButton(StopToken);
            if (!IsControllerAlive)
            {
                return;
            }

            // The lock state is read after the button exists, so the locked or sleeping look can
            // be applied to it right away.
            if (_piggyBankSetting.IsPiggyUnlocked)
            {
                SubscribeForService();
                SubscribeForEventBus();
                Log.Info("Creating PiggyBankQuickBuyController");
                var quickBuyController = _controllerFactory.CreateEx<PiggyBankQuickBuyController>()
                    .WithContext(ViewContext).Build();
                AddController(quickBuyController);
                _wasShownUnlockedState = true;
            }
            else
            {
                // MarkPiggyIntroPopupWasShown is not awaited; it finishes on its own later.
                _piggyBankButton?.ShowLockedPiggy();
                MarkPiggyIntroPopupWasShown();
            }

            // The level-up subscription is made in both branches, because OnLevelUp is where a
            // locked piggy switches to the unlocked setup.
            _levelUpSubscription = _eventBusService.Subscribe<int>(
                "BRITEVEX.Machines:LevelUp",
                "LevelUpFinished",
                OnLevelUp);
        }

        protected override void OnStop()
        {
            // Each release tolerates nothing having been subscribed: the bus list is null-checked,
            // removing an unattached handler has no effect, and DisposeIfNotNull skips null.
            UnsubscribeFromEventBus();
            UnsubscribeFromService();
            _levelUpSubscription.DisposeIfNotNull();
        }

        protected override void OnDispose()
        {
            // The click handler and the view are attached only when creation succeeded, so both
            // are detached under the same null check.
            if (_piggyBankButton != null)
            {
                _piggyBankButton.PiggyBankClick -= OnPiggyBankClick;
                _indicationContainer.RemoveChild(_piggyBankButton.IndicatorView);
            }
        }

        /// <summary>
        /// Returns without a button when the segment disables the piggy, when the controller
        /// stopped during loading, or when the factory yields null. On success it fills both
        /// _piggyBankButton and _piggyPromo from the factory result.
        /// </summary>
        private async Task CreatePiggyButton(CancellationToken token)
        {
            if (!_piggyBankSetting.IsPiggyEnabledBySegment)
            {
                return;
            }

            var indicatorFactoryResult = await _viewFactory.CreatePiggyIndicator(token);
            // Checked before the null test, so a result that arrives after stop is dropped without
            // logging an error.
            if (!IsControllerAlive)
            {
                return;
            }
            if (indicatorFactoryResult == null)
            {
                Log.Error("failed to create PiggyBank indication");
                return;
            }

            Log.Debug("PiggyBank indication initializing");
            _piggyBankButton = indicatorFactoryResult.Indicator;
            _piggyPromo = indicatorFactoryResult.Promo;
            _piggyBankButton.PiggyBankClick += OnPiggyBankClick;
            _indicationContainer.AddChild(_piggyBankButton.IndicatorView);
        }

        private void SubscribeForService()
        {
            // The current full state is applied once here, so a piggy that is already full shows
            // sleeping without waiting for the event.
            _piggyBankService.FullStateChanged += OnPiggyFullStateChanged;
            if (_piggyBankService.IsPiggyBankFull)
            {
                _piggyBankButton?.ShowSleepingPiggy();
            }
        }

        private void SubscribeForEventBus()
        {
            Log.Debug("Subscribe for eventbus events");
            // Each promotion event is routed through UpdateIndication, so badges wait for the
            // button and are dropped if it cannot be made. Spin events pass their IsFreeSpin flag
            // to HandleSlotSpin.
            _eventBusPromoSubscriptions = new List<IDisposable>
            {
                _eventBusService.Subscribe<PiggyBankBadgeData>(
                    "Promotions.UI",
                    "UpdatePiggyBadgeMoreCoins",
                    evt => UpdateIndicationWithArgument(p => _piggyPromo.UpdatePiggyBadgeMoreCoinsPercentage(p), evt.MoreCoinsPercentage)),
                _eventBusService.SubscribeSimple(
                    "Promotions.UI",
                    "ShowPiggyDayBadge",
                    () => UpdateIndication(() => _piggyPromo.ShowPiggyDayBadge())),
                _eventBusService.SubscribeSimple(
                    "Promotions.UI",
                    "ShowPiggyHappyHourBadge",
                    ()=> UpdateIndication(() => _piggyPromo.ShowPiggyHappyHourBadge())),
                _eventBusService.SubscribeSimple(
                    "Promotions.UI",
                    "HidePiggyBadge",
                    ()=> UpdateIndication(() => _piggyPromo.HidePiggyBadge())),
                _eventBusService.Subscribe<SpinResponseResultData>(
                    "BRITEVEX.Machines:MachinesActivity",
                    "SpinResponseDataUpdated",
                    evt => UpdateIndicationWithArgument(HandleSlotSpin, evt.IsFreeSpin))
            };
            // Published only after all the subscriptions above exist.
            _eventBusService.PublishSimple("StartStopSlot", "SubscriptionsTopPanelReady");
        }

        private void UnsubscribeFromEventBus()
        {
            Log.Debug("Unsubscribe for eventbus events");
            if (_eventBusPromoSubscriptions == null)
            {
                return;
            }

            _eventBusPromoSubscriptions.DisposeAll();
            // Cleared so that a repeated call returns early instead of disposing the list again.
            _eventBusPromoSubscriptions = null;
        }

        private void UnsubscribeFromService()
        {
            _piggyBankService.FullStateChanged -= OnPiggyFullStateChanged;
        }

        /// <summary>
        /// async void, not awaited by OnStart. It does nothing if the flag is already set.
        /// Otherwise it refreshes the piggy data first, then sets the popup-shown flag, and skips
        /// the mark if the controller stopped during the refresh.
        /// </summary>
        private async void MarkPiggyIntroPopupWasShown()
        {
            if (IsControllerAlive && !_piggyBankService.IsPiggyBankPopupShown)
            {
                await _piggyBankService.RefreshPiggyBank();
                if (!IsControllerAlive)
                {
                    return;
                }

                _piggyBankService.MarkPiggyBankPopupShown();
            }
        }

        /// <summary>
        /// Runs on every level-up. While the piggy is locked it returns at once. The first level-up
        /// with the piggy unlocked subscribes, shows the unlocked look and publishes
        /// PiggyLockedStateChanged. That level-up and each later one play ShowLevelUp.
        /// </summary>
        private void OnLevelUp(int level)
        {
            if (!_piggyBankSetting.IsPiggyUnlocked)
            {
                return;
            }
            if (!_wasShownUnlockedState)
            {
                SubscribeForService();
                SubscribeForEventBus();
                _piggyBankButton?.ShowUnlockedPiggy();
                _eventBusService.PublishSimple("BRITEVEX.PiggyBank.API", "PiggyLockedStateChanged");
                _wasShownUnlockedState = true;
            }

            _piggyBankButton?.ShowLevelUp();
        }

        /// <summary>
        /// The click is published on the bus even when the piggy is locked. The buy-and-break
        /// command runs only for an unlocked piggy, with this controller as context and the
        /// hard-purchase source.
        /// </summary>
        private async void OnPiggyBankClick()
        {
            Log.Info("Begin handle PiggyBankClick");
            _eventBusService.PublishSimple("BRITEVEX.PiggyBank.API", "PiggyButtonClicked");
            Log.Info("PiggyButtonClicked published");
            if (_piggyBankSetting.IsPiggyUnlocked)
            {
                await _commandFactory.Get<IBuyBreakPiggyBankCommand>().Execute(
                    this,
                    isPiggyBankButtonClick: true,
                    isDailyBonusSubscription: false,
                    TransactionSourceType.hardPurchase);
            }
            Log.Info("End handle PiggyBankClick");
        }

        private void OnPiggyFullStateChanged(bool isFull)
        {
            if (isFull)
            {
                _piggyBankButton?.ShowSleepingPiggy();
            }
            else
            {
                _piggyBankButton?.HideSleepingPiggy();
            }
        }

        /// <summary>
        /// Promotion events can arrive before the button exists, so the button is created lazily
        /// first. The action is skipped if creation failed or was skipped.
        /// </summary>
        private async void UpdateIndication(System.Action action)
        {
            if (_piggyBankButton == null)
            {
                await EnsurePiggyButton();
            }
            if (_piggyBankButton == null)
            {
                return;
            }
            action();
        }

        /// <summary>
        /// Same flow as UpdateIndication, for actions that take one argument, such as the badge
        /// percentage or the free-spin flag.
        /// </summary>
        private async void UpdateIndicationWithArgument<T>(System.Action<T> action, T argument)
        {
            if (_piggyBankButton == null)
            {
                await EnsurePiggyButton();
            }
            if (_piggyBankButton == null)
            {
                return;
            }
            action(argument);
        }

        /// <summary>
        /// Concurrent callers share one creation task: the first caller stores it and later callers
        /// await the same task. Whoever finishes clears the field only if it still holds that task.
        /// After a failed or skipped creation, the next miss therefore starts a fresh attempt.
        /// </summary>
        private async Task EnsurePiggyButton()
        {
            if (_pendingButtonCreation == null)
            {
                _pendingButtonCreation = CreatePiggyButton(StopToken);
            }
            var pending = _pendingButtonCreation;
            try
            {
                await pending;
            }
            finally
            {
                if (_pendingButtonCreation == pending)
                {
                    _pendingButtonCreation = null;
                }
            }
        }

        /// <summary>
        /// Shows the filling particle only for paid spins while the piggy is not full. It is
        /// reached through UpdateIndicationWithArgument, which has already made sure the button
        /// exists.
        /// </summary>
        private void HandleSlotSpin(bool isFreeSpin)
        {
            if (!isFreeSpin && !_piggyBankService.IsPiggyBankFull)
            {
                _piggyBankButton.ShowFillingParticle();
            }
        }
    }
}
