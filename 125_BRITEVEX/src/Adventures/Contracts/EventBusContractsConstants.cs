/*
 * Defines two topic names and two event names as string constants. Because they are compile-time
 * constants, their values are copied into every call site that uses them, so changing one requires
 * rebuilding those callers.
 */
using System.Runtime.CompilerServices;

namespace BRITEVEX.Adventures.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMAdventuresTopic = "BRITEVEX.Adventures";
        public const string SMSlotoCardsTopic = "BRITEVEX.SlotoCards";
    }

    internal static class EventBusContractsEvents
    {
        public const string GetAdventuresDataNotification = "GetAdventuresData";
        public const string SlotoCardsChoosePackageNotification = "SlotoCardsChoosePackage";
    }
}
