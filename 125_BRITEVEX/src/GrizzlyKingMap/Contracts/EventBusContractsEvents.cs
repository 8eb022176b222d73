/*
 * Internal event-bus event name string for the reset progress check.
 */
namespace BRITEVEX.GrizzlyKingMap.Contracts {
    internal static class EventBusContractsEvents {
        public const string CheckResetedProgressNotification = "CheckResetedProgress";
    }
}
