/*
 * Subscribes to payment, info page and confirm popup notifications and logs each as an analytics
 * event, timing how long a payment, an info page or a popup lasted. A start handler (payment
 * started, page opened, popup opened) stores the current time under a key in _timestamps; the
 * matching end handler takes it out through GetDuration and logs the elapsed value as text.
 * Subscriptions are made in OnInitialize and released together in OnDispose.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using EventBus;
using EventBus.Extensions;
using EventBus.Serializable;
using EventBus.Serializable.Extensions;
using EventStreamBridge.Contracts;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace EventStreamBridge.Controller
{
    public class SlotoBucksEventStreamController : ControllerBase
    {
        /// <summary>
        /// Keys into _timestamps; each links one start handler to its end handlers, so one timing
        /// of each kind can be pending at a time.
        /// </summary>
        private const string PaymentKey = "Payment";
        private const string InfoPageKey = "InfoPage";
        private const string ConfirmKey = "Confirm";
        private readonly ISlotomaniaAnalytics _slotomaniaAnalytics;
        /// <summary>
        /// Holds at most one start reading per key; an entry exists only between a start event and
        /// the first end event after it.
        /// </summary>
        private Dictionary<string, long> _timestamps;
        /// <summary>
        /// Collects every subscription token from OnInitialize so OnDispose can release them in one
        /// call.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private readonly IEventBusSubscriber _eventBusSubscriber;

        public SlotoBucksEventStreamController(ISlotomaniaAnalytics slotomaniaAnalytics, IEventBusSubscriber eventBusSubscriber)
        {
            _slotomaniaAnalytics = slotomaniaAnalytics;
            _eventBusSubscriber = eventBusSubscriber;
            _timestamps = new Dictionary<string, long>();
        }

        /// <summary>
        /// Registers ten handlers on the payment topic; the four without payload use
        /// SubscribeSimple and the rest read into the named DTO, with page opened and closed
        /// sharing SlotoBucksInfoPageDto.
        /// </summary>
        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusSubscriber.SubscribeDeserializableData<SlotoBucksPaymentStartedDto>(
                EventBusContractsTopics.SMSlotoBucksTopic,
                EventBusContractsEvents.SlotoBucksPaymentStartedNotification,
                OnSlotoBucksPaymentStarted));

            _subscriptions.Add(_eventBusSubscriber.SubscribeDeserializableData<SlotoBucksPaymentSuccessDto>(
                EventBusContractsTopics.SMSlotoBucksTopic,
                EventBusContractsEvents.SlotoBucksPaymentSuccessNotification,
                OnSlotoBucksPaymentSuccess));

            _subscriptions.Add(_eventBusSubscriber.SubscribeDeserializableData<SlotoBucksPaymentFailedDto>(
                EventBusContractsTopics.SMSlotoBucksTopic,
                EventBusContractsEvents.SlotoBucksPaymentFailedNotification,
                OnSlotoBucksPaymentFailed));

            _subscriptions.Add(_eventBusSubscriber.SubscribeDeserializableData<SlotoBucksInfoPageDto>(
                EventBusContractsTopics.SMSlotoBucksTopic,
                EventBusContractsEvents.SlotoBucksInfoPageOpenedNotification,
                OnSlotoBucksInfoPageOpened));

            _subscriptions.Add(_eventBusSubscriber.SubscribeDeserializableData<SlotoBucksInfoPageDto>(
                EventBusContractsTopics.SMSlotoBucksTopic,
                EventBusContractsEvents.SlotoBucksInfoPageClosedNotification,
                OnSlotoBucksInfoPageClosed));

            _subscriptions.Add(_eventBusSubscriber.SubscribeSimple(
                EventBusContractsTopics.SMSlotoBucksTopic,
                EventBusContractsEvents.ConfirmSlotoBucksPopupWasOpenedNotification,
                OnConfirmSlotoBucksPopupWasOpened));

            _subscriptions.Add(_eventBusSubscriber.SubscribeDeserializableData<UserChoiceOnConfirmPopupDto>(
                EventBusContractsTopics.SMSlotoBucksTopic,
                EventBusContractsEvents.UserMadeChoiceOnSlotoBucksConfirmPopupNotification,
                OnUserChoiceOnSlotoBucksConfirmPopup));

            _subscriptions.Add(_eventBusSubscriber.SubscribeSimple(
                EventBusContractsTopics.SMSlotoBucksTopic,
                EventBusContractsEvents.SlotoBucksPaymentErrorLowBalanceNotification,
                OnSlotoBucksSlotoBucksPaymentErrorLowBalance));

            _subscriptions.Add(_eventBusSubscriber.SubscribeSimple(
                EventBusContractsTopics.SMSlotoBucksTopic,
                EventBusContractsEvents.SlotoBucksPaymentErrorFeatureDisabledNotification,
                OnSlotoBucksPaymentErrorFeatureDisabled));

            _subscriptions.Add(_eventBusSubscriber.SubscribeSimple(
                EventBusContractsTopics.SMSlotoBucksTopic,
                EventBusContractsEvents.SlotoBucksPaymentErrorTransactionFailedNotification,
                OnSlotoBucksPaymentErrorTransactionFailed));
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
        }

        /// <summary>
        /// Ends the payment timing: GetDuration removes the start reading, so a success arriving
        /// later for the same payment logs 0. cost uses the invariant culture, giving "4.99" in any
        /// locale, while duration uses plain ToString.
        /// </summary>
        private void OnSlotoBucksPaymentFailed(SlotoBucksPaymentFailedDto data)
        {
            long duration = GetDuration(PaymentKey);
            _slotomaniaAnalytics.LogEvent(ES.SlotobucksPaymentFailedEvent("BUSINESS_MONITORING",
                data.paymentType, data.mobileProductName, data.transactionId, data.cost.ToString(CultureInfo.InvariantCulture),
                data.paymentError, duration.ToString()));
        }

        /// <summary>
        /// With a start reading of 1,000,000 and a success at 1,002,500 the logged duration is
        /// "2500"; a success with no pending start logs "0".
        /// </summary>
        private void OnSlotoBucksPaymentSuccess(SlotoBucksPaymentSuccessDto data)
        {
            long duration = GetDuration(PaymentKey);
            _slotomaniaAnalytics.LogEvent(ES.SlotobucksPaymentSuccessEvent("BUSINESS_MONITORING",
                data.paymentType, data.mobileProductName, data.transactionId, data.cost.ToString(CultureInfo.InvariantCulture),
                duration.ToString()));
        }

        private void OnSlotoBucksPaymentStarted(SlotoBucksPaymentStartedDto data)
        {
            // Dictionary.Add throws on an existing key, so the old entry goes first; a second
            // start before any end restarts the timing instead of failing.
            _timestamps.Remove(PaymentKey);
            _timestamps.Add(PaymentKey, DateTime.UtcNow.ToUnixTimeTotalMilliseconds());
            _slotomaniaAnalytics.LogEvent(ES.SlotobucksPaymentStartedEvent("BUSINESS_MONITORING",
                data.paymentType, data.mobileProductName, data.cost.ToString(CultureInfo.InvariantCulture)));
        }

        private void OnSlotoBucksInfoPageClosed(SlotoBucksInfoPageDto slotoBucksInfoPageDto)
        {
            // Logs "0" if the page was never opened or is closed twice, because the first close
            // consumes the opened reading.
            string dur = GetDuration(InfoPageKey).ToString();
            _slotomaniaAnalytics.LogEvent(ES.InfoPageSlotoBucksWasClosedEvent("BUSINESS_MONITORING",
                slotoBucksInfoPageDto.openedFrom, dur));
        }

        private void OnSlotoBucksInfoPageOpened(SlotoBucksInfoPageDto slotoBucksInfoPageDto)
        {
            // Clears any earlier opening time, so a reopen without a close resets the measurement.
            _timestamps.Remove(InfoPageKey);
            _timestamps.Add(InfoPageKey, DateTime.UtcNow.ToUnixTimeTotalMilliseconds());
            _slotomaniaAnalytics.LogEvent(ES.InfoPageSlotoBucksWasOpenedEvent("BUSINESS_MONITORING",
                slotoBucksInfoPageDto.openedFrom));
        }

        private void OnUserChoiceOnSlotoBucksConfirmPopup(UserChoiceOnConfirmPopupDto data)
        {
            // Time since the popup-opened notification, or 0 when none is pending; the choice
            // string passes through unchanged.
            string dur = GetDuration(ConfirmKey).ToString();
            _slotomaniaAnalytics.LogEvent(ES.UserMadeChoiceOnConfirmPopupSlotoBucksEvent("BUSINESS_MONITORING",
                data.choice, dur));
        }

        private void OnConfirmSlotoBucksPopupWasOpened()
        {
            // Restarts the popup timer that the later user choice reads and clears.
            _timestamps.Remove(ConfirmKey);
            _timestamps.Add(ConfirmKey, DateTime.UtcNow.ToUnixTimeTotalMilliseconds());
            _slotomaniaAnalytics.LogEvent(ES.ConfirmPopupSlotoBucksWasOpenedEvent("BUSINESS_MONITORING"));
        }

        /// <summary>
        /// The three payment error handlers take no payload and leave any pending payment reading
        /// in place, so a later success or failure still measures from the start.
        /// </summary>
        private void OnSlotoBucksPaymentErrorTransactionFailed()
        {
            _slotomaniaAnalytics.LogEvent(ES.SlotoBucksPaymentErrorTransactionFailedEvent("BUSINESS_MONITORING"));
        }

        private void OnSlotoBucksPaymentErrorFeatureDisabled()
        {
            _slotomaniaAnalytics.LogEvent(ES.SlotoBucksPaymentErrorFeatureDisabledEvent("BUSINESS_MONITORING"));
        }

        private void OnSlotoBucksSlotoBucksPaymentErrorLowBalance()
        {
            _slotomaniaAnalytics.LogEvent(ES.SlotoBucksPaymentErrorLowBalanceEvent("BUSINESS_MONITORING"));
        }

        /// <summary>
        /// Subtracts the stored reading from a fresh one and removes the entry, so each start is
        /// measured once; with no entry it returns 0, which callers log as is.
        /// </summary>
        private long GetDuration(string key)
        {
            long value;
            if (_timestamps.TryGetValue(key, out value))
            {
                _timestamps.Remove(key);
                return DateTime.UtcNow.ToUnixTimeTotalMilliseconds() - value;
            }
            return 0;
        }
    }
}
