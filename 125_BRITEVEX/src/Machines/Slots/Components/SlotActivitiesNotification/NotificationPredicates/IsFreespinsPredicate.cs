/*
 * Free spins are active when the response lists any free spins. They are also active when the
 * free-spin total is nonzero and no free-spins-ended popup has completed since the last request.
 */
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.Utility;

namespace BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.NotificationPredicates;

public class IsFreespinsPredicate : ISlotActivityEvaluatorPredicate
{
    public bool Evaluate(SlotContext slotContext, SlotActivitiesModelDto slotActivitiesModelDto)
    {
        return slotContext.CurrentResponse.FreeSpins.Count > 0 ||
               (slotContext.CurrentResponse.TotalFreeSpins != 0 && !slotActivitiesModelDto.IsFreespinsEnd);
    }
}
