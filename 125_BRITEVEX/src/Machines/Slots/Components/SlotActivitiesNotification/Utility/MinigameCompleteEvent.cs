/*
 * Event carrying a minigame id. Each arrival increments the notification model's finished-minigame
 * count, whatever the id.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.Utility;

public class MinigameCompleteEvent : IEvent
{
    public readonly int MinigameId;

    public MinigameCompleteEvent(int minigameId)
    {
        MinigameId = minigameId;
    }
}
