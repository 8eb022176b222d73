/*
 * Reports module minigames as active from the model flag, which the notification component keeps
 * true while any module minigame id remains registered.
 */
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.Utility;

namespace BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.NotificationPredicates;

public class IsModuleMiniGamePredicate : ISlotActivityEvaluatorPredicate
{
    public bool Evaluate(SlotContext slotContext, SlotActivitiesModelDto slotActivitiesModelDto)
    {
        return slotActivitiesModelDto.HasModuleMiniGame;
    }
}
