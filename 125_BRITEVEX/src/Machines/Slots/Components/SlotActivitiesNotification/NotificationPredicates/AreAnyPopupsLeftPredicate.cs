/*
 * Reports popups as pending while the shared model's AllPopupsFinished is false, which is from
 * request start until the spin response is handled.
 */
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.Utility;

namespace BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.NotificationPredicates;

public class AreAnyPopupsLeftPredicate : ISlotActivityEvaluatorPredicate
{
    public bool Evaluate(SlotContext slotContext, SlotActivitiesModelDto slotActivitiesModelDto)
    {
        return !slotActivitiesModelDto.AllPopupsFinished;
    }
}
