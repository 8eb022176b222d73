/*
 * Remembers the state carried by the latest ProgressiveUIStateEvent, then lets the base handle the
 * event as usual. Only ShowPopupInCustomOrderEvent counts as a custom event. State machine events
 * are handled unless the remembered state is Locked, and the responses are not consulted.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Games.Game352.Slot.Events;

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot
{
    class PearlIslandPostponedConditionComponent : PostponedConditionComponent
    {
        private ProgressiveUIState _uiState;

        protected override bool HandleEvent(IEvent e)
        {
            if (e is ProgressiveUIStateEvent) _uiState = (e as ProgressiveUIStateEvent).State;
            return base.HandleEvent(e);
        }

        public override bool ShouldHandleCustomEvent(IEvent e)
        {
            return e is ShowPopupInCustomOrderEvent;
        }

        public override bool ShouldHandleStateMachineEvent(SpinResponseEx current, SpinResponseEx previous)
        {
            return _uiState != ProgressiveUIState.Locked;
        }
    }
}
