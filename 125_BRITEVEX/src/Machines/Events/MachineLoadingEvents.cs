/*
 * Static factories that turn typed machine metrics into event-stream events by converting each
 * value to a string before handing it to the matching ES method. TimeSpans are sent as
 * TotalMilliseconds and ints and doubles through ToString(). Unless a caller gives another, the
 * filter type is BUSINESS_MONITORING.
 */
using EventStreaming;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.Machines.Events
{
    public static class MachineLoadingEvents
    {
        /// <summary>
        /// on machine load controller start load
        /// </summary>
        public static EventStreamEvent MachineStartLoadEvent(int machineId)
        {
            // The id is sent as its decimal string, so 42 becomes "42".
            return ES.MachineStartLoadEvent(machineId.ToString());
        }

        /// <summary>
        /// on machine loading finish
        /// </summary>
        public static EventStreamEvent MachineLoadedEvent(int machineId, System.TimeSpan machineLoadTime)
        {
            // TotalMilliseconds is a double: 1.5 seconds becomes "1500", and 0.25 ms becomes
            // "0.25", using the current culture's decimal separator.
            return ES.MachineLoadedEvent(machineId.ToString(), machineLoadTime.TotalMilliseconds.ToString());
        }

        public static EventStreamEvent SpinCountEvent(int machineId, System.TimeSpan spinDuration, int spinNumber, System.TimeSpan timeInMachine, double spinsPerMinute, string filterEventType = "BUSINESS_MONITORING")
        {
            // The filter type moves to the second argument, and spinsPerMinute is formatted with
            // the current culture, so 2.5 may come out as "2,5".
            return ES.SpinCountEvent(machineId.ToString(), filterEventType, spinDuration.TotalMilliseconds.ToString(), spinNumber.ToString(), timeInMachine.TotalMilliseconds.ToString(), spinsPerMinute.ToString());
        }

        public static EventStreamEvent MachineClosedEvent(int machineId, System.TimeSpan spinDuration, System.TimeSpan timeInMachine, double spinsPerMinute, int totalSpins, int totalAutospins, string hapticState, string soundState, string filterEventType = "BUSINESS_MONITORING")
        {
            // The ES argument order differs from this method's parameters: filter type second,
            // then spin duration, both spin counts, time in machine, spins per minute and the two
            // state strings.
            return ES.MachineClosedEvent(machineId.ToString(), filterEventType, spinDuration.TotalMilliseconds.ToString(), totalSpins.ToString(), totalAutospins.ToString(), timeInMachine.TotalMilliseconds.ToString(), spinsPerMinute.ToString(), hapticState, soundState);
        }

        public static EventStreamEvent SpinStopSequenceCountEvent(int gameId, int spinStopSequenceCount, int spinsCount, string filterEventType = "BUSINESS_MONITORING")
        {
            // The sequence count and total spins go as separate strings; no ratio is worked out
            // here.
            return ES.SpinStopSequenceCountEvent(gameId.ToString(), filterEventType, spinStopSequenceCount.ToString(), spinsCount.ToString());
        }

        public static EventStreamEvent SpinWithoutStopCountEvent(int gameId, int spinWithoutStopCount, int spinsCount, string filterEventType = "BUSINESS_MONITORING")
        {
            return ES.SpinWithoutStopCountEvent(gameId.ToString(), filterEventType, spinWithoutStopCount.ToString(), spinsCount.ToString());
        }

        public static EventStreamEvent MaxBetSpinCountEvent(int gameId, int maxBeteSpinCount, int spinsCount, string filterEventType = "BUSINESS_MONITORING")
        {
            return ES.MaxBetSpinCountEvent(gameId.ToString(), filterEventType, maxBeteSpinCount.ToString(), spinsCount.ToString());
        }
    }
}
