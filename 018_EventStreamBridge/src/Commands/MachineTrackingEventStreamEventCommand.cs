/*
 * Handles a machine-tracking request from the event bus by passing its feature name, machine id
 * and data to ES.MachineFeatureTrackingEvent, logging the returned event through the analytics
 * service and answering with an empty result.
 */
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using EventBus.Events.Data;
using EventStreamBridge.Contracts;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.EventBusExtensions.RequestCommands;

namespace EventStreamBridge.Commands
{
    public class MachineTrackingEventStreamEventCommand : IEventBusRequestCommand<EventStreamMachineTrackingEventDto, UnitSerializable>
    {
        private readonly ISlotomaniaAnalytics _slotomaniaAnalytics;

        public MachineTrackingEventStreamEventCommand(ISlotomaniaAnalytics slotomaniaAnalytics)
        {
            _slotomaniaAnalytics = slotomaniaAnalytics;
        }

        public Task<UnitSerializable> Execute(EventStreamMachineTrackingEventDto arg, CancellationTokenSource cancellationTokenSource)
        {
            // MachineId is formatted with the invariant culture so its text does not vary with the
            // current culture. The task returned below is already complete, and the cancellation
            // source is not consulted.
            _slotomaniaAnalytics.LogEvent(
                ES.MachineFeatureTrackingEvent(arg.MachineFeatureName,
                    arg.MachineId.ToString(CultureInfo.InvariantCulture), arg.Data));
            return Task.FromResult(UnitSerializable.Nothing);
        }
    }
}
