/*
 * Shows the retriggered free-spin count: a RetriggerFreeSpinsEvent writes its Count into the
 * counter text and is reported as handled, and every other event goes on to the base indicator.
 */
using Core.Controllers.Infra.Events;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Games.Game491.Slot.FreeSpins
{
    internal class BaccaratQueenFreeSpinsCounter : CustomFreeSpinsIndicatorWithSingularComponent
    {
        protected override bool HandleEvent(IEvent e)
        {
            if (e is RetriggerFreeSpinsEvent retriggerFreeSpinsEvent)
            {
                var count = retriggerFreeSpinsEvent.Count;
                FsCounters.ChangeText(count.ToString());
                return true;
            }

            return base.HandleEvent(e);
        }
    }
}
