// Stand-in for the framework's event-stream events of the machines (BRITEVEX.Analytics.EventStreaming.Events.ES): loading and
// closing a machine, its spins and auto spins (125/Machines' MachineLoadingEvents, AutoSpinEvent, SpinStopEventStreamComponent).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent MachineStartLoadEvent(string machineId) =>
            Event(nameof(MachineStartLoadEvent), ("machineId", machineId));

        public static EventStreamEvent MachineLoadedEvent(string machineId, string machineLoadTime) =>
            Event(nameof(MachineLoadedEvent), ("machineId", machineId), ("machineLoadTime", machineLoadTime));

        public static EventStreamEvent SpinCountEvent(string machineId, string filterEventType, string spinDuration, string spinNumber,
            string timeInMachine, string spinsPerMinute) =>
            Event(nameof(SpinCountEvent), ("machineId", machineId), ("filterEventType", filterEventType), ("spinDuration", spinDuration),
                ("spinNumber", spinNumber), ("timeInMachine", timeInMachine), ("spinsPerMinute", spinsPerMinute));

        public static EventStreamEvent MachineClosedEvent(string machineId, string filterEventType, string spinDuration, string totalSpins,
            string totalAutospins, string timeInMachine, string spinsPerMinute, string hapticState, string soundState) =>
            Event(nameof(MachineClosedEvent), ("machineId", machineId), ("filterEventType", filterEventType), ("spinDuration", spinDuration),
                ("totalSpins", totalSpins), ("totalAutospins", totalAutospins), ("timeInMachine", timeInMachine),
                ("spinsPerMinute", spinsPerMinute), ("hapticState", hapticState), ("soundState", soundState));

        public static EventStreamEvent SpinStopSequenceCountEvent(string gameId, string filterEventType, string spinStopSequenceCount, string spinsCount) =>
            Event(nameof(SpinStopSequenceCountEvent), ("gameId", gameId), ("filterEventType", filterEventType),
                ("spinStopSequenceCount", spinStopSequenceCount), ("spinsCount", spinsCount));

        public static EventStreamEvent SpinWithoutStopCountEvent(string gameId, string filterEventType, string spinWithoutStopCount, string spinsCount) =>
            Event(nameof(SpinWithoutStopCountEvent), ("gameId", gameId), ("filterEventType", filterEventType),
                ("spinWithoutStopCount", spinWithoutStopCount), ("spinsCount", spinsCount));

        public static EventStreamEvent MaxBetSpinCountEvent(string gameId, string filterEventType, string maxBetSpinCount, string spinsCount) =>
            Event(nameof(MaxBetSpinCountEvent), ("gameId", gameId), ("filterEventType", filterEventType),
                ("maxBetSpinCount", maxBetSpinCount), ("spinsCount", spinsCount));

        public static EventStreamEvent AutoSpinStartedEvent(string machineId, string spinsSelected, string filterEventType) =>
            Event(nameof(AutoSpinStartedEvent), ("machineId", machineId), ("spinsSelected", spinsSelected), ("filterEventType", filterEventType));

        public static EventStreamEvent AutoSpinEndedEvent(string machineId, string spinsSelected, string filterEventType, string spinsDone,
            string spinsFinishReason) =>
            Event(nameof(AutoSpinEndedEvent), ("machineId", machineId), ("spinsSelected", spinsSelected), ("filterEventType", filterEventType),
                ("spinsDone", spinsDone), ("spinsFinishReason", spinsFinishReason));

        public static EventStreamEvent AtLeastHalfAutoSpinSpinnedEvent(string machineId, string spinsSelected, string filterEventType,
            string spinsDone, string finishReason) =>
            Event(nameof(AtLeastHalfAutoSpinSpinnedEvent), ("machineId", machineId), ("spinsSelected", spinsSelected),
                ("filterEventType", filterEventType), ("spinsDone", spinsDone), ("finishReason", finishReason));

        public static EventStreamEvent SpinStartedEvent(string gameId, string spinGuid, string startTime) =>
            Event(nameof(SpinStartedEvent), ("gameId", gameId), ("spinGuid", spinGuid), ("startTime", startTime));

        public static EventStreamEvent SpinFinishedEvent(string gameId, string spinGuid, string elapsedTime, string stopTime) =>
            Event(nameof(SpinFinishedEvent), ("gameId", gameId), ("spinGuid", spinGuid), ("elapsedTime", elapsedTime), ("stopTime", stopTime));
    }
}
