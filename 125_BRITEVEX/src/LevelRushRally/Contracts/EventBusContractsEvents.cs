/*
 * Holds the notification name for opening the arena; with no access modifier the static class is
 * internal.
 */
namespace BRITEVEX.LevelRushRally.Contracts
{
    static class EventBusContractsEvents
    {
        public const string OpenLevelRushRallyArenaNotification = "OpenLevelRushRallyArena";
    }
}
