/*
 * Shared event-bus topic and event-name strings for the feature's internal messages.
 */
namespace BRITEVEX.Dashes.Common
{
    public class DashesEventBusInternalEvents
    {
        public static string InternalTopic = "BRITEVEX.Dashes";
        public static string ArenaOpened = nameof(ArenaOpened);
    }
}
