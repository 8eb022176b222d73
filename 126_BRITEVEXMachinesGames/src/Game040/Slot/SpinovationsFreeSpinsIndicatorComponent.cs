/*
 * Reports the free spin count upward during free spins by dispatching a bubbling OnFreeSpinEvent,
 * skipping responses that are scatter wins; the base class is given null.
 */
using EventBus;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Games.Game040.Slot
{
    class SpinovationsFreeSpinsIndicatorComponent : FreeSpinsIndicatorComponent
    {
        public SpinovationsFreeSpinsIndicatorComponent() : base(null) {}

        protected override void UpdateIndicator(SpinResponseEx response)
        {
            if (GameEnvironment.SlotState.IsFreespins && !response.IsScatter)
                DispatchBubblingEvent(new OnFreeSpinEvent(response.FreeSpins.Count));
        }
    }
}
