/*
 * Contract for one yes-or-no condition, evaluated from a slot context together with a slot
 * activities model.
 */
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.Utility;

namespace BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.NotificationPredicates
{
    public interface ISlotActivityEvaluatorPredicate
    {
        bool Evaluate(SlotContext slotContext, SlotActivitiesModelDto slotActivitiesModelDto);
    }
}
