/*
 * Wraps a SuperStackDescription so the super-stack data builder can pass the detector's result for
 * a spin response to other components.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.Events
{
    internal class LegendOfElementsSuperStackEvent : IEvent
    {
        public readonly SuperStackDescription SuperStackDescription;

        public LegendOfElementsSuperStackEvent(SuperStackDescription superStackDescription)
        {
            this.SuperStackDescription = superStackDescription;
        }
    }
}
