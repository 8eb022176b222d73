/*
 * Keeps one power-up data snapshot current and publishes it on the "PowerUpTopic" event bus topic.
 * A refresh runs at start, on an "Update" request, after a successful purchase or bonus collect,
 * and when a progress message reports no amount left. Messenger notifications and progress
 * messages overwrite the snapshot directly with their amount. A refresh tries three sources in
 * order: spins left from the chips service, then a matching user bonus, then a payment page. It
 * stops at the first source that yields data. WithConfiguration must be called before start, since
 * OnStart and every handler read the configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Messaging;
using Newtonsoft.Json.Linq;
using PaymentPageTemplate.API;
using SF.Common.Controllers.Infra;
using SF.Common.UI.Windows;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.PowerUp;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.Messaging;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.PowerUp.API;
using BRITEVEX.PowerUp.API.Contract;
using BRITEVEX.PowerUp.Model;
using BRITEVEX.StaticAssetsLoadingSettings;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using SF.Common.UI;
using SF.Common.View.Communication;
using Monosyne.Ext;
using BRITEVEX.Chips.Api.Model;
using PaymentPageTemplate.API.Model;

namespace BRITEVEX.PowerUp.Controller
{
    /// <summary>
    /// The controller base drives the lifetime: subscriptions made in OnInitialize and OnStart are
    /// collected in one list and all disposed in OnDispose.
    /// </summary>
    public class PowerUpController :
        ControllerBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;
        private readonly IPaymentFlow _paymentFlow;
        private readonly IObservableViewContext _observableViewContext;
        private readonly ISlotomaniaMessagingService _messagingService;
        private readonly IChipsService _chipsService;
        private readonly IUserBonusService _userBonusService;
        private readonly IInnerCircleAvailableSettings _innerCircleAvailableSettings;

        /// <summary>
        /// Every event bus and messenger subscription is added here so OnDispose can release them
        /// together.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;

        /// <summary>
        /// Set only through WithConfiguration and null until then, so any handler that reads it
        /// earlier would throw.
        /// </summary>
        private IPowerUpConfiguration _configuration;
        /// <summary>
        /// Created on the first payment and reused afterwards; see GetPaymentFlowViewContext.
        /// </summary>
        private IViewContext _paymentFlowViewContext;
        /// <summary>
        /// The snapshot built last; NotifyAboutUpdates publishes whatever it holds at the moment of
        /// the call.
        /// </summary>
        private IPowerUpData _lastPowerUpData;
        /// <summary>
        /// False until the first publish, so the first event is "Initialized" and every later one
        /// is "Updated".
        /// </summary>
        private bool _isInitialized;

        public PowerUpController(IEventBusService eventBusService,
            IPaymentPageTemplateService paymentPageTemplateService,
            IPaymentFlow paymentFlow,
            IObservableViewContext observableViewContext, 
            ISlotomaniaMessagingService messagingService,
            IChipsService chipsService,
            IInnerCircleAvailableSettings innerCircleAvailableSettings, 
            IUserBonusService userBonusService)
        {
            _eventBusService = eventBusService;
            _paymentPageTemplateService = paymentPageTemplateService;
            _paymentFlow = paymentFlow;
            _observableViewContext = observableViewContext;
            _messagingService = messagingService;
            _chipsService = chipsService;
            _innerCircleAvailableSettings = innerCircleAvailableSettings;
            _userBonusService = userBonusService;

            _subscriptions = new List<IDisposable>();
        }

        /// <summary>
        /// Fluent setter used while building the controller; it returns the same instance so it can
        /// be chained.
        /// </summary>
        public PowerUpController WithConfiguration(IPowerUpConfiguration configuration)
        {
            _configuration = configuration;
            return this;
        }

        protected override void OnInitialize()
        {
            // Two handlers are registered for the same "Buy" event, one taking a payment request
            // model and one taking a bonus id string.
            _subscriptions.Add(_eventBusService.Subscribe<PowerUpPaymentRequestModel>("PowerUpTopic",
                "Buy", DoPayment));

            _subscriptions.Add(_eventBusService.Subscribe<string>("PowerUpTopic",
                "Buy", DoBonusCollect));

            _subscriptions.Add(_eventBusService.SubscribeSimple("PowerUpTopic",
                "Update", OnPowerUpUpdateRequest));
        }

        /// <summary>
        /// async void so it fits the parameterless handler the event bus expects; the caller does
        /// not await the refresh.
        /// </summary>
        private async void OnPowerUpUpdateRequest()
        {
            await UpdateData();
        }

        protected override async void OnStart()
        {
            // The controller may have been stopped during each awaited subscribe; if so, the new
            // subscription is disposed at once and start is abandoned, so nothing stays registered
            // on a dead controller.
            var notificationSubscription = await _messagingService.Messenger.Subscribe<PowerUpNotificationDto>(_configuration.NotificationMessageType, OnNotificationMessage);
            if (!IsControllerAlive)
            {
                notificationSubscription?.Dispose();
                return;
            }
            _subscriptions.Add(notificationSubscription);

            var progressSubscription = await _messagingService.Messenger.Subscribe<object>(_configuration.ProgressMessageType, OnProgressMessage);
            if (!IsControllerAlive)
            {
                progressSubscription?.Dispose();
                return;
            }
            _subscriptions.Add(progressSubscription);

            // The first refresh runs only once both message subscriptions are in place.
            await UpdateData();
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
        }

        /// <summary>
        /// Accepts only the notification whose id equals the configured one; the new snapshot then
        /// holds just a progress of that amount and drops any bonus or payment page data.
        /// </summary>
        private Task OnNotificationMessage(Message<PowerUpNotificationDto> message)
        {
            var notification = message.Payload;
            if (notification.id == _configuration.NotificationMessageId)
            {
                _lastPowerUpData = new PowerUpData()
                    .WithProgress(new PowerUpProgressDto(notification.amount))
                    .WithInnerCircle(IsInnerCircle());
                NotifyAboutUpdates();
            }

            return Task.CompletedTask;
        }

        private async Task OnProgressMessage(Message<object> message)
        {
            // The payload is read as JSON, and the token at the configured name must be an array
            // of notification objects; a non-object payload or a missing token ends the handler
            // here.
            var notifications = (message.Payload as JObject)?.SelectToken(_configuration.ProgressMessageName)
                                ?.ToObject<List<PowerUpNotificationDto>>();
            if (notifications == null) return;
            // Takes the first entry whose id matches, e.g. entries
            // [{id:"a",amount:3},{id:"b",amount:0}] with configured id "b" select the second.
            var notification = notifications.FirstOrDefault(item => item.id == _configuration.ProgressMessageId);
            if (notification == null) return;

            _lastPowerUpData = new PowerUpData()
                .WithProgress(new PowerUpProgressDto(notification.amount))
                .WithInnerCircle(IsInnerCircle());
            NotifyAboutUpdates();

            // A positive amount is only published. An amount of zero or less means progress ran
            // out, so a full refresh follows. With amount 0, listeners first get a snapshot with 0
            // spins and then the refreshed one.
            if (notification.amount > 0) return;

            await UpdateData();
        }

        /// <summary>
        /// Tries the sources in priority order and publishes once, with the first source that
        /// yields data.
        /// </summary>
        private async Task UpdateData()
        {
            // Reset first, so that when every source is empty the final publish sends the shared
            // empty snapshot instead of stale data.
            _lastPowerUpData = PowerUpData.Empty;

            var progressData = await GetCurrentProgress();
            // Each await may outlast the controller; returning then keeps a stopped controller
            // from publishing.
            if (!IsControllerAlive) return;
            if (progressData != null)
            {
                _lastPowerUpData = new PowerUpData()
                    .WithProgress(progressData)
                    .WithInnerCircle(IsInnerCircle());
                NotifyAboutUpdates();
                return;
            }

            // A NULL type in the configuration skips that source entirely; the same holds for the
            // payment page type below.
            if (_configuration.BonusPageTypeId != BonusTypeId.NULL)
            {
                var pageData = await GetBonusPageData(_configuration.BonusPageTypeId);
                if (!IsControllerAlive) return;
                if (pageData != null)
                {
                    _lastPowerUpData = new PowerUpData()
                        .WithBonusPage(pageData)
                        .WithInnerCircle(IsInnerCircle());
                    NotifyAboutUpdates();
                    return;
                }
            }

            if (_configuration.PaymentPageType != PaymentPageType.NULL)
            {
                var pageData = await GetPaymentPageData(_configuration.PaymentPageType);
                if (!IsControllerAlive) return;
                if (pageData != null)
                {
                    _lastPowerUpData = new PowerUpData()
                        .WithPaymentPage(pageData)
                        .WithInnerCircle(IsInnerCircle());
                    NotifyAboutUpdates();
                    return;
                }
            }

            // Reached only when no source gave data; it publishes the empty snapshot set at the
            // top.
            NotifyAboutUpdates();
        }

        /// <summary>
        /// Buys through the payment flow in a view context owned by this controller. On OK the data
        /// is refreshed; on any other result the unchanged snapshot is published again.
        /// </summary>
        private async void DoPayment(PowerUpPaymentRequestModel request)
        {
            var result = await _paymentFlow.BuyWithSecondCurrencyInViewContext(GetPaymentFlowViewContext(),
                request.Option.PageAttributeId, request.Option.Cost, request.SourceType, request.Option.CurrencyId,
                true, true);
            if (!IsControllerAlive) return;
            if (result == SecondCurrencySpendingResultType.OK)
            {
                await UpdateData();
            }
            else
            {
                NotifyAboutUpdates();
            }
        }

        /// <summary>
        /// Collects the bonus under the configured bonus type, then refreshes so the bonus list is
        /// read again.
        /// </summary>
        private async void DoBonusCollect(string bonusId)
        {
            await _userBonusService.Collect(bonusId, _configuration.BonusPageTypeId);
            if (!IsControllerAlive) return;
            await UpdateData();
        }

        /// <summary>
        /// Reads the configured status key from raw chips data for the configured game and casts
        /// the value to int. Only a positive count becomes progress, e.g. 5 gives 5 spins left,
        /// while 0 or a missing key gives null and the caller falls through to the next source.
        /// </summary>
        private async Task<IPowerUpProgress> GetCurrentProgress()
        {
            var chips =
                await _chipsService.GetRawDataByNativeName(new[] {_configuration.StatusMessageId},
                    _configuration.GameId, false);
            if (chips?.Data?.ContainsKey(_configuration.StatusMessageId) == true)
            {
                var spinsLeft = (int) chips.Data[_configuration.StatusMessageId];
                if (spinsLeft > 0)
                {
                    return new PowerUpProgressDto(spinsLeft);
                }
            }

            return null;
        }

        /// <summary>
        /// Refreshes bonuses before reading them, then takes the first bonus of the type whose
        /// power-up info has the configured name; returns null when none match.
        /// </summary>
        private async Task<UserBonus> GetBonusPageData(BonusTypeId bonusTypeId)
        {
            await _userBonusService.Refresh();

            return _userBonusService.GetBonusesInfo(bonusTypeId)
                .FirstOrDefault(ub => ub.GetBonusInfo<PowerUpBonusDataInfo>() != null && ub.GetBonusInfo<PowerUpBonusDataInfo>().name == _configuration.BonusPageName);
        }

        private async Task<PaymentPageTemplateModel> GetPaymentPageData(PaymentPageType paymentPageTypes)
        {
            var data = await _paymentPageTemplateService.GetPaymentPage(new[] {paymentPageTypes}, PaymentPageType.NULL);
            // A page whose first option has page attribute id 0 counts as no page and becomes
            // null; null data stays null.
            return data?.FirstPaymentOption?.PageAttributeId == 0 ? null : data;
        }

        private bool IsInnerCircle()
        {
            return false;
        }

        /// <summary>
        /// Creates one child of the observed view context tied to StopToken and caches it, so every
        /// payment reuses that child.
        /// </summary>
        private IViewContext GetPaymentFlowViewContext()
        {
            return _paymentFlowViewContext ?? (_paymentFlowViewContext = _observableViewContext.ViewContext.CreateChild(StopToken));
        }

        /// <summary>
        /// Every path that changes or rechecks the snapshot ends here, including failed purchases
        /// and refreshes that found nothing.
        /// </summary>
        private void NotifyAboutUpdates()
        {
            var changedTo = _isInitialized ? "Updated" : "Initialized";
            _isInitialized = true;
            _eventBusService.Publish(PowerUpEventBusConstantsTopic, changedTo, _lastPowerUpData);
        }

        /// <summary>
        /// Used for publishing; the subscriptions above spell the same topic out literally.
        /// </summary>
        private const string PowerUpEventBusConstantsTopic = "PowerUpTopic";
    }
}
