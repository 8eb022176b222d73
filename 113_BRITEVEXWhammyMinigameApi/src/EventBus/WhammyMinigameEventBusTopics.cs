/*
 * Holds the event bus topic name string used for Whammy minigame messages.
 */
namespace BRITEVEX.WhammyMinigame.Api.EventBus
{
    public static class WhammyMinigameEventBusTopics
    {
        public static string WhammyMinigame = "BRITEVEX.WhammyMinigame";
    }
}
