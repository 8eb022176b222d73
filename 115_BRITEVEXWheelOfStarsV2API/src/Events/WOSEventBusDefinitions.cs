/*
 * String constants that name one event-bus topic and three event names; senders and listeners must
 * use identical strings to match.
 */
namespace BRITEVEX.WheelOfStarsV2.API.Events
{
    public static class WOSEventBusTopics
    {
        public const string WheelOfStarsV2 = "BRITEVEX.WheelOfStarsV2";
    }

    public static class WOSEventBusEvents
    {
        public const string OpenWOS = "OpenWOS";
        public const string GetWOSAvailability = "GetWOSAvailability";
        public const string BalinkoReceived = "BalinkoReceived";
    }
}
