/*
 * Turns client metric messages from the event bus into analytics log entries. OnInitialize
 * subscribes three handlers on the "SM.EventStreamBridge" channel, one each for timer, counter and
 * accumulator messages. Each handler flattens the message's tag/value pairs into a dynamic data
 * string with GenerateDynamicData, then logs one metric event carrying the type name, key and
 * value. The subscription handles are kept in a list and released in OnDispose.
 */
using EventBus;
using EventStreamBridge.Contracts;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using System;
using System.Collections.Generic;

namespace EventStreamBridge.Controller
{
    public class DynamicClientMetricController : ControllerBase
    {
        private readonly ISlotomaniaAnalytics _slotomaniaAnalytics;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        /// <summary>
        /// Holds every handle returned by the subscribe calls in OnInitialize so OnDispose can end
        /// them together.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public DynamicClientMetricController(ISlotomaniaAnalytics slotomaniaAnalytics,
            IEventBusSubscriber eventBusSubscriber)
        {
            _slotomaniaAnalytics = slotomaniaAnalytics;
            _eventBusSubscriber = eventBusSubscriber;
        }

        /// <summary>
        /// The event names here must match the publishers' names; MachineMetricsController
        /// publishes to the timer and counter names on this same channel.
        /// </summary>
        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusSubscriber.SubscribeDeserializableData<DynamicClientTimerDto>(
                "SM.EventStreamBridge",
                "DynamicClientTimerTrackingEvent",
                HandleDynamicClientTimerTrackingEvent));

            _subscriptions.Add(_eventBusSubscriber.SubscribeDeserializableData<DynamicClientCounterDto>(
                "SM.EventStreamBridge",
                "DynamicClientCounterTrackingEvent",
                HandleDynamicClientCounterTrackingEvent));


            _subscriptions.Add(_eventBusSubscriber.SubscribeDeserializableData<DynamicClientAccumulatorDto>(
                "SM.EventStreamBridge",
                "DynamicClientAccumulatorTrackingEvent",
                HandleDynamicClientAccumulatorTrackingEvent));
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
            // Clear runs after DisposeAll so the list no longer holds the released handles.
            _subscriptions.Clear();
        }

        private void HandleDynamicClientTimerTrackingEvent(DynamicClientTimerDto data)
        {

            var dynamicData = GenerateDynamicData(data.dataWithTags);

            // The enum member name becomes the metric type string, so timer yields "timer";
            // renaming the enum member changes the logged type.
            _slotomaniaAnalytics.LogEvent(ES.DynamicClientMetricEvent(DynamicClientMetricEventType.timer.ToString(),
               data.key, data.value, dynamicData));
        }

        private void HandleDynamicClientAccumulatorTrackingEvent(DynamicClientAccumulatorDto data)
        {
            var dynamicData = GenerateDynamicData(data.dataWithTags);

            _slotomaniaAnalytics.LogEvent(ES.DynamicClientMetricEvent(DynamicClientMetricEventType.accumulator.ToString(),
                data.key, data.value, dynamicData));
        }

        private void HandleDynamicClientCounterTrackingEvent(DynamicClientCounterDto data)
        {
            var dynamicData = GenerateDynamicData(data.dataWithTags);

            _slotomaniaAnalytics.LogEvent(ES.DynamicClientMetricEvent(DynamicClientMetricEventType.counter.ToString(),
                data.key, data.value, dynamicData));
        }

        private string GenerateDynamicData(DataWithTagDto[] dataWithTags)
        {
            var dynamicData = new DynamicEventData();
            // dataWithTags is dereferenced directly, so a null array throws here; an empty array
            // skips the loop and Build runs on data with no tags.
            if (dataWithTags.Length > 0)
            {
                foreach(DataWithTagDto data in dataWithTags)
                {
                    // Pairs are added in array order; what happens to a repeated tag is up to
                    // DynamicEventData.WithTag.
                    dynamicData.WithTag(data.tag, data.value);
                }
            }
            return dynamicData.Build();
        }
    }
}
