/*
 * Asks the personal offers service for a quick-buy offer while a slot is open, and shows the offer
 * as an in-slot panel or as a widget. Triggers arrive through the triggers storage. A short list
 * of in-slot triggers is sent at once, and the rest wait until the expiration monitor fires, which
 * opens a gate and sends everything stored. Opening a listed payment popup, a payment page or the
 * store closes that gate and resets the monitor, and closing one restarts the countdown. A panel
 * is built only when an active quick-buy offer exists and SlotReady has supplied a machine id, and
 * in widget mode only after a widget request has also arrived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using PaymentPageTemplate.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.QueryHandle;
using SF.Common.Time;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.PersonalOffers.API.Model;
using BRITEVEX.PersonalOffers.API.Requests;
using BRITEVEX.PersonalOffers.API.Service;
using BRITEVEX.QuickBuyOffer.Analytics;
using BRITEVEX.QuickBuyOffer.Service;
using BRITEVEX.QuickBuyOffer.Settings;
using BRITEVEX.SlotoStore.Core.Model.PaymentPage;
using BRITEVEX.Widgets.API;
using XLog;

namespace BRITEVEX.QuickBuyOffer.Controller
{
    public class QuickBuyInSlotController : ControllerBase
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger("QuickBuyInSlotController");

        private readonly IQuickBuyOfferTriggersStorage _triggersStorage;
        private readonly QuickBuyOfferTriggerSettings _triggerSettings;
        private readonly QuickBuyOfferPanelSettings _offerPanelSettings;
        private readonly IExpirationMonitor _expirationMonitor;
        private readonly IControllerFactory _controllerFactory;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IPersonalOffersService _personalOffersService;
        private readonly QuickBuyOfferAnalytics _quickBuyOfferAnalytics;

        private QuickBuyOfferViewBaseController _panelController;
        /// <summary>
        /// Only these popup types pause trigger sending. Opening or closing any other popup leaves
        /// the gate and the timer untouched.
        /// </summary>
        private PaymentPageType[] _popupsWithSendingDelay = { PaymentPageType.VipIntroOffer, PaymentPageType.ToOpenOrderSlot };
        /// <summary>
        /// The gate. It is set only when the expiration monitor fires, and it is cleared whenever a
        /// payment page, the store or a listed popup opens. While it is true every trigger is sent
        /// as soon as it is added, not only the in-slot ones.
        /// </summary>
        private bool _canCheckDelayedTriggers;

        private List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Empty means no offer. An OfferTypeId of QuickBuy is the test used throughout for an
        /// active offer. Every TryGetActiveOfferByType call overwrites this field through its out
        /// argument, whatever the result.
        /// </summary>
        private PersonalOfferModel quickBuyActiveOffer = PersonalOfferModel.Empty;
        /// <summary>
        /// Holds the last quick-buy GetWidgetContent request. It is null before one arrives and
        /// after WidgetContentReleased, and widget mode cannot build a controller without it.
        /// </summary>
        private GetWidgetRequest _widgetRequest;
        /// <summary>
        /// Zero until SlotReady arrives. Zero is treated as the slot not being ready yet.
        /// </summary>
        private int _machineId = 0;

        public QuickBuyInSlotController(IQuickBuyOfferTriggersStorage quickBuyOfferTriggersStorage,
                                        QuickBuyOfferTriggerSettings triggerSettings,
                                        QuickBuyOfferPanelSettings offerPanelSettings,
                                        IExpirationMonitor expirationMonitor,
                                        IControllerFactory controllerFactory,
                                        IEventBusSubscriber eventBusSubscriber,
                                        IPersonalOffersService personalOfferService,
                                        QuickBuyOfferAnalytics quickBuyOfferAnalytics)
        {
            _triggersStorage = quickBuyOfferTriggersStorage;
            _triggerSettings = triggerSettings;
            _offerPanelSettings = offerPanelSettings;
            _expirationMonitor = expirationMonitor;
            _controllerFactory = controllerFactory;
            _eventBusSubscriber = eventBusSubscriber;
            _personalOffersService = personalOfferService;
            _quickBuyOfferAnalytics = quickBuyOfferAnalytics;
        }

        protected override void OnInitialize()
        {
            _triggersStorage.TriggerAdded += OnTriggerAdded;
            _expirationMonitor.Expired += OnCheckTriggers;

            // The widget subscription's filter passes only requests that list the quick-buy widget
            // type, so PrepareWidget never handles other widgets. The handlers are attached before
            // ApplicationStartedEvent is stored below, so OnTriggerAdded can react to it. That
            // trigger is not on the immediate list and the gate starts closed, so it waits for the
            // first countdown.
            _subscriptions = new List<IDisposable>
            {
                _eventBusSubscriber.Subscribe<int>("BRITEVEX.Machines:SlotActivities", "SlotReady", OnSlotReady),
                _eventBusSubscriber.Subscribe<PaymentPageType>("Payments.Popup", "PaymentPopupOpened", OnPaymentPopupOpened),
                _eventBusSubscriber.Subscribe<PaymentPageType>("Payments.Popup", "PaymentPopupClosed", OnPaymentPopupClosed),
                _eventBusSubscriber.Subscribe<PaymentPageTemplateModel>("PaymentPageTopic", "PaymentPageOpened", OnPaymentPageOpened),
                _eventBusSubscriber.Subscribe<SlotoStorePaymentPagesModel>("SlotoStoreEventBus.Topic", "SlotoStoreEventBus.OpenedEvent", OnSlotoStoreOpened),
                _eventBusSubscriber.SubscribeSimple("PaymentPageTopic", "PaymentPageClosed", OnPaymentPageClosed),
                _eventBusSubscriber.SubscribeSimple("SlotoStoreEventBus.Topic", "SlotoStoreEventBus.ClosedEvent", OnSlotoStoreClosed),

                _eventBusSubscriber.Subscribe<GetWidgetRequest>("Widgets", "GetWidgetContent",
                    PrepareWidget, p => p.WidgetTypes.Contains(WidgetType.QuickBuyOffer)),
                _eventBusSubscriber.SubscribeSimple("Widgets", "WidgetContentReleased", RemoveWidget),
            };

            _triggersStorage.AddTrigger(TriggerType.ApplicationStartedEvent);
        }

        /// <summary>
        /// Starts the first countdown. When it expires, stored triggers such as the start trigger
        /// are sent.
        /// </summary>
        protected override void OnStart()
        {
            SetupCheckDelayedTriggersTimer();
        }

        protected override void OnStop()
        {
            // Removes any shown panel and also clears the current offer.
            RemoveViewController();
        }

        protected override void OnDispose()
        {
            // Unhooking and resetting the monitor first keeps a pending expiry from starting new
            // requests during disposal.
            _expirationMonitor.Expired -= OnCheckTriggers;
            _expirationMonitor.Reset();

            _subscriptions.DisposeAll();
            _triggersStorage.TriggerAdded -= OnTriggerAdded;
        }

        private void OnTriggerAdded(TriggerType triggerType)
        {
            Log.Info($"Trigger added {triggerType}");
            if (CanSendRequestNow(triggerType))
            {
                // Sends the most recent stored trigger, which may differ from the one just added.
                // The call is not awaited. A failed request is logged inside it.
                var lastTrigger = _triggersStorage.GetLast();
                TriggerAndShowOfferIfPossible(lastTrigger);
            }
        }

        /// <summary>
        /// Returns true for every trigger once the gate is open. Otherwise it returns true only for
        /// the listed in-slot triggers. For example, OnLosingStreakEvent goes out right away, while
        /// ApplicationStartedEvent stays stored until the timer expires.
        /// </summary>
        private bool CanSendRequestNow(TriggerType triggerType)
        {
            if (_canCheckDelayedTriggers)
            {
                return true;
            }

            switch (triggerType)
            {
                case TriggerType.OnLosingStreakEvent:
                case TriggerType.OnFirstSessionInactiveEvent:
                case TriggerType.OnDailyLimitStarted_3HoursEvent:
                case TriggerType.OnDailyLimitStarted_12HoursEvent:
                case TriggerType.OnDailyLimitStarted_24HoursEvent:
                case TriggerType.BetLimitOpenedEvent:
                case TriggerType.HelpOpenedInSlot:
                case TriggerType.AnimationRenderingEvent:
                case TriggerType.MachineBannerClickedEvent:
                case TriggerType.SlotSettingsOpenedEvent:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Runs when the countdown expires. It opens the gate and then sends the stored triggers.
        /// The returned task is not awaited, and a failed request is logged per trigger inside
        /// TriggerAndShowOfferIfPossible.
        /// </summary>
        private void OnCheckTriggers()
        {
            _canCheckDelayedTriggers = true;
            CheckSavedTriggers();
        }

        /// <summary>
        /// Records the machine id first, because CreateAndAddPanelController refuses to build
        /// anything while the id is zero. If the service already holds a quick-buy offer, SlotReady
        /// is the moment it appears.
        /// </summary>
        private void OnSlotReady(int machineId)
        {
            _machineId = machineId;
            if (_personalOffersService.TryGetActiveOfferByType(PersonalOfferType.QuickBuy, out quickBuyActiveOffer))
            {
                Log.Info(
                    $"Quick Buy Offer is ready when SlotReady event occured. Offer id: {quickBuyActiveOffer.OfferId}");
                CreateAndAddPanelController();
            }
        }

        /// <summary>
        /// Only listed popups pause sending. Closing one restarts the full countdown from the
        /// moment it closes.
        /// </summary>
        private void OnPaymentPopupOpened(PaymentPageType paymentPageType)
        {
            if (_popupsWithSendingDelay.Contains(paymentPageType))
            {
                DelayTriggersSending();
            }
        }

        private void OnPaymentPopupClosed(PaymentPageType paymentPageType)
        {
            if (_popupsWithSendingDelay.Contains(paymentPageType))
            {
                SetupCheckDelayedTriggersTimer();
            }
        }

        private void OnPaymentPageOpened(PaymentPageTemplateModel model)
        {
            OnPaymentPageOpenedInternal();
        }

        private void OnSlotoStoreOpened(SlotoStorePaymentPagesModel model)
        {
            OnPaymentPageOpenedInternal();
        }

        /// <summary>
        /// Any payment page or store opening pauses sending, whatever its content.
        /// </summary>
        private void OnPaymentPageOpenedInternal()
        {
            DelayTriggersSending();
        }

        private void OnPaymentPageClosed()
        {
            OnPaymentPageClosedInternal();
        }

        private void OnSlotoStoreClosed()
        {
            OnPaymentPageClosedInternal();
        }

        private void OnPaymentPageClosedInternal()
        {
            SetupCheckDelayedTriggersTimer();
        }

        /// <summary>
        /// The request is stored before the offer lookup, so the widget branch of
        /// CreateAndAddPanelController can use it. If the offer arrived earlier, this is where the
        /// widget appears.
        /// </summary>
        private void PrepareWidget(GetWidgetRequest request)
        {
            Log.Info("Widget request is ready");
            _widgetRequest = request;
            if (_personalOffersService.TryGetActiveOfferByType(PersonalOfferType.QuickBuy, out quickBuyActiveOffer))
            {
                CreateAndAddPanelController();
            }
        }

        /// <summary>
        /// Builds the widget variant with the request's view context and widget registrator, plus
        /// the current machine id. It is called only after the machine id and request checks have
        /// passed.
        /// </summary>
        private QuickBuyOfferViewBaseController CreateWidgetController(GetWidgetRequest request)
        {
            return _controllerFactory.CreateEx<QuickBuyOfferWidgetController>(quickBuyActiveOffer)
                .WithContext(request.ViewContext)
                .Set(c => c.MachineId = _machineId)
                .Set(c => c.WithWidgetRegistrator(request.WidgetRegistrator))
                .Build();
        }

        /// <summary>
        /// Builds the panel variant, which uses this controller's own ViewContext instead of a
        /// widget context.
        /// </summary>
        private QuickBuyOfferPanelController CreatePanelController()
        {
            return _controllerFactory.CreateEx<QuickBuyOfferPanelController>(quickBuyActiveOffer)
                .Set(c => c.MachineId = _machineId)
                .WithContext(ViewContext)
                .Build();
        }

        /// <summary>
        /// The request is cleared before removal, so a later offer waits for a new widget request
        /// before it is shown again.
        /// </summary>
        private void RemoveWidget()
        {
            _widgetRequest = null;
            RemoveViewController();
        }

        /// <summary>
        /// Closes the gate and cancels the pending expiry. Until the countdown is restarted, only
        /// the in-slot triggers are sent.
        /// </summary>
        private void DelayTriggersSending()
        {
            _canCheckDelayedTriggers = false;
            _expirationMonitor.Reset();
        }

        /// <summary>
        /// CheckTriggersTime is in seconds, and zero means no timer is set, so the gate never opens
        /// through expiry. With a value of 30, the expiry is set to the current UTC time plus 30
        /// seconds. Each call starts again from now instead of extending the earlier time.
        /// </summary>
        private void SetupCheckDelayedTriggersTimer()
        {
            if (_triggerSettings.CheckTriggersTime != 0)
            {
                _expirationMonitor.Reset();
                DateTime time = DateTime.UtcNow.AddSeconds(_triggerSettings.CheckTriggersTime);
                _expirationMonitor.SetTime(time);
            }
        }

        /// <summary>
        /// Does nothing while an offer is active. A thrown request is logged and swallowed, so no
        /// caller, awaited or not, sees the exception. After the await, IsControllerAlive is
        /// checked because the controller may have stopped in the meantime. Only a true result
        /// leads to reading the offer back from the service, reporting it to analytics and trying
        /// to show it.
        /// </summary>
        private async Task TriggerAndShowOfferIfPossible(TriggerType triggerType)
        {
            if (quickBuyActiveOffer.OfferTypeId != PersonalOfferType.QuickBuy)
            {
                bool sendingResult;
                try
                {
                    sendingResult = await SendTriggerRequest(triggerType);
                }
                catch (Exception e)
                {
                    Log.Error($"Trigger {triggerType} request failed: {e}");
                    return;
                }
                if (IsControllerAlive && sendingResult && _personalOffersService.TryGetActiveOfferByType(PersonalOfferType.QuickBuy, out quickBuyActiveOffer))
                {
                    _quickBuyOfferAnalytics.SendQuickBuyOfferReceivedEvent(quickBuyActiveOffer.OfferId, (int) quickBuyActiveOffer.TriggerTypeId);
                    CreateAndAddPanelController();
                }
            }
        }

        /// <summary>
        /// Sends stored triggers one at a time, always taking the latest and awaiting each request
        /// before the next. The loop ends when the storage is empty. One way that happens is
        /// CreateAndAddPanelController adding a panel and calling RemoveAll.
        /// </summary>
        private async Task CheckSavedTriggers()
        {
            if (quickBuyActiveOffer.OfferTypeId == PersonalOfferType.QuickBuy)
            {
                Log.Info("Offer already exist. No need to send new requests");
                return;
            }

            if (_canCheckDelayedTriggers)
            {
                while (!_triggersStorage.IsEmpty())
                {
                    await TriggerAndShowOfferIfPossible(_triggersStorage.GetLast());
                }
            }
            else
            {
                Log.Info("It's too early to send trigger request. Need to wait for _expirationMonitor.Expired");
            }
        }

        /// <summary>
        /// The checks run in this order: an active offer, no existing panel, then the widget
        /// request (widget mode only) and the machine id. Any unmet check returns without a panel.
        /// A later SlotReady, widget request or trigger result calls this again.
        /// </summary>
        private void CreateAndAddPanelController()
        {
            if (quickBuyActiveOffer.OfferTypeId != PersonalOfferType.QuickBuy)
            {
                Log.Debug("No active personal offer. View will not be added");
                return;
            }

            if (_panelController == null)
            {
                Log.Debug($"Offer is ready. Trying to create controller. Active offer id: {quickBuyActiveOffer.OfferId}");

                if (_offerPanelSettings.ShowInWidgetPanel)
                {
                    Log.Info("Trying to show offer in widgets panel");
                    if (_widgetRequest == null)
                    {
                        Log.Info("Widget panel is not ready yet. Waiting for widgetRequest object");
                        return;
                    }

                    if (_machineId == 0)
                    {
                        Log.Info("SlotReady event is not yet occured.");
                        return;
                    }

                    _panelController = CreateWidgetController(_widgetRequest);
                }
                else
                {
                    if (_machineId == 0)
                    {
                        Log.Info("SlotReady event is not yet occured.");
                        return;
                    }

                    _panelController = CreatePanelController();
                }

                // The child raises RemoveQuickBuyOfferView when it wants to close. Clearing the
                // stored triggers after adding the panel ends the send loop and drops triggers
                // gathered before the offer.
                _panelController.RemoveQuickBuyOfferView += RemoveViewController;
                AddController(_panelController);


                _triggersStorage.RemoveAll();
            }
            else
            {
                Log.Debug("Offer panel is already exist");
            }
        }

        /// <summary>
        /// Clears the offer even when no panel exists, so the next trigger can request a new offer.
        /// The handler is unhooked before the child is removed.
        /// </summary>
        private void RemoveViewController()
        {
            quickBuyActiveOffer = PersonalOfferModel.Empty;

            if (_panelController != null)
            {
                _panelController.RemoveQuickBuyOfferView -= RemoveViewController;
                RemoveController(_panelController);
                _panelController = null;
            }
        }

        /// <summary>
        /// Returns false without calling the service while an offer is active. Otherwise it reports
        /// the trigger to analytics and returns the service's result, which the caller treats as a
        /// sign that an offer may now be available.
        /// </summary>
        private Task<bool> SendTriggerRequest(TriggerType triggerType)
        {
            if (quickBuyActiveOffer.OfferTypeId == PersonalOfferType.QuickBuy)
            {
                Log.Info($"Trigger {triggerType} is ready, but quick buy offer (id: {quickBuyActiveOffer.OfferId}) is currently active. No need to send new trigger request");
                return Task.FromResult(false);
            }
            _quickBuyOfferAnalytics.SendTriggerEvent((int)triggerType);
            return _personalOffersService.TriggerOffer(triggerType);
        }
    }
}
