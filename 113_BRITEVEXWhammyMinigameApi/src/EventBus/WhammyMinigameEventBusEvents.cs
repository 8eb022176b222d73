/*
 * Holds the event name string used to request the Whammy minigame start.
 */
namespace BRITEVEX.WhammyMinigame.Api.EventBus
{
    public static class WhammyMinigameEventBusEvents
    {
        public static string StartWhammyMinigame = "StartWhammyMinigame";
    }
}
