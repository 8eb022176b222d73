/*
 * Respins are active when the response's RESPIN feature state has a CURRENT value above zero. Only
 * when that feature state is absent does the check fall back to RespinCount.
 */
using System;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.Utility;

namespace BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.NotificationPredicates;

public class IsRespinPredicate : ISlotActivityEvaluatorPredicate
{
    public bool Evaluate(SlotContext slotContext, SlotActivitiesModelDto slotActivitiesModelDto)
    {
        var respinState = slotContext.CurrentResponse.GetFeatureState("RESPIN");
        return respinState != null
            ? respinState.GetFeatureStateValue<int>("CURRENT", Convert.ToInt32) > 0
            : slotContext.CurrentResponse.RespinCount > 0;
    }
}
