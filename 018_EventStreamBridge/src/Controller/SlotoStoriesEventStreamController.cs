/*
 * Subscribes to the three cut-scene notifications and logs each as an analytics event built from
 * the payload fields turned into text. Each handler wraps its ES event with CreateEventBuilder and
 * Build before LogEvent, and no state carries between events. Subscriptions are made in
 * OnInitialize, kept in _subscriptions and released in OnDispose.
 */
using System;
using System.Collections.Generic;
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
    public class SlotoStoriesEventStreamController : ControllerBase
    {
        private readonly ISlotomaniaAnalytics _slotomaniaAnalytics;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly List<IDisposable> _subscriptions;

        /// <summary>
        /// Takes the subscriber first and the analytics service second, the reverse of the payment
        /// controller's constructor.
        /// </summary>
        public SlotoStoriesEventStreamController(IEventBusSubscriber eventBusSubscriber, ISlotomaniaAnalytics slotomaniaAnalytics)
        {
            _slotomaniaAnalytics = slotomaniaAnalytics;
            _eventBusSubscriber = eventBusSubscriber;
            _subscriptions = new List<IDisposable>();
        }

        /// <summary>
        /// Each subscription pairs the stories topic with one notification name and the DTO its
        /// payload is read into.
        /// </summary>
        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusSubscriber.SubscribeDeserializableData<StoriesCutSceneLoaded>(
                EventBusContractsTopics.SMStoriesTopic,
                EventBusContractsEvents.StoriesCutSceneLoadedNotification,
                OnStoriesCutSceneLoaded));

            _subscriptions.Add(_eventBusSubscriber.SubscribeDeserializableData<StoriesCutSceneViewing>(
                EventBusContractsTopics.SMStoriesTopic,
                EventBusContractsEvents.StoriesCutSceneViewingNotification,
                OnStoriesCutSceneViewed));

            _subscriptions.Add(_eventBusSubscriber.SubscribeDeserializableData<StoriesCutSceneSelection>(
                EventBusContractsTopics.SMStoriesTopic,
                EventBusContractsEvents.StoriesCutSceneSelectionNotification,
                OnStoriesCutSelection));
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
        /// Numbers become text with ToString under the current culture. The arguments go in the
        /// order Time, Type, StepId, MachineId, GroupType, ChapterIndex; since every one is a
        /// string, a reordering still compiles, so keep this order.
        /// </summary>
        private void OnStoriesCutSceneLoaded(StoriesCutSceneLoaded data)
        {
            _slotomaniaAnalytics.LogEvent(_slotomaniaAnalytics.CreateEventBuilder(
                ES.CutSceneLoadedEvent("BUSINESS_MONITORING",
                data.Time.ToString(), data.Type, data.StepId,
                data.MachineId.ToString(), data.GroupType, data.ChapterIndex.ToString())).Build());
        }

        /// <summary>
        /// Passes SelectedChoice and TotalChoices where the other two handlers pass Time and Type;
        /// the remaining four arguments keep the same order.
        /// </summary>
        private void OnStoriesCutSelection(StoriesCutSceneSelection data)
        {
            _slotomaniaAnalytics.LogEvent(_slotomaniaAnalytics.CreateEventBuilder(
                ES.CutSceneSelectionEvent("BUSINESS_MONITORING",
                data.SelectedChoice.ToString(), data.TotalChoices.ToString(), data.StepId,
                data.MachineId.ToString(), data.GroupType, data.ChapterIndex.ToString())).Build());
        }

        /// <summary>
        /// Same argument layout as the loaded handler, read from StoriesCutSceneViewing instead.
        /// </summary>
        private void OnStoriesCutSceneViewed(StoriesCutSceneViewing data)
        {
            _slotomaniaAnalytics.LogEvent(_slotomaniaAnalytics.CreateEventBuilder(
                ES.CutSceneViewingEvent("BUSINESS_MONITORING",
                data.Time.ToString(), data.Type, data.StepId,
                data.MachineId.ToString(), data.GroupType, data.ChapterIndex.ToString())).Build());
        }
    }
}
