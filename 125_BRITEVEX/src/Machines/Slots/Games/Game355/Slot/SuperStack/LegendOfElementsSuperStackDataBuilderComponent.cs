/*
 * Detects a super stack on every response that enters the MakeRequest state and broadcasts the
 * result. The detector is created on start from the slot size and the wild icons.
 * ProcessSuperStack then dispatches the detector's result downward in a
 * LegendOfElementsSuperStackEvent.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Entries.Messages;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.Events;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.SuperStack
{
    internal class LegendOfElementsSuperStackDataBuilderComponent : SlotComponentBase
    {
        private ResponseSuperStackDetector _superStackDetector;

        protected override void OnStart()
        {
            base.OnStart();
            _superStackDetector = new ResponseSuperStackDetector(new Monosyne.Size(Params.SlotColumns, Params.SlotRows), Params.WildIcons);
            // Subscribed only after the detector exists, so ProcessSuperStack always has a
            // detector to use.
            GameEnvironment.GameStateMachine.MakeRequest.ParamedEntered += ProcessSuperStack;
        }

        protected override void OnStop()
        {
            base.OnStop();
            GameEnvironment.GameStateMachine.MakeRequest.ParamedEntered -= ProcessSuperStack;
        }

        private void ProcessSuperStack(SpinResponseEx current, SpinResponseEx previous)
        {
            // Detection looks only at the current response.
            var superStackDescription = _superStackDetector.GetSuperStack(current);
            Parent.DispatchDivingEvent(new LegendOfElementsSuperStackEvent(superStackDescription));
        }
    }
}
