/*
 * Puts the additional UI elements into state 1 whenever respins begin. It reacts both to three
 * state machine transitions into the respin begin state and to the slot state's StartGeneralRespin
 * event. OnInitialize attaches each handler and OnDispose removes each one.
 */
using BRITEVEX.Machines.Games.Game502.Slot.GameStateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.UIComponents;

namespace BRITEVEX.Machines.Games.Game502.Slot.Layout
{
    public class SweetToothAdditionalUiElementsComponent : CashSlotAdditionalUiElementsComponent
    {
        private SweetToothExtendedGameStateMachine<SpinResponseEx> _statemachine;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The environment's state machine must be a
            // SweetToothExtendedGameStateMachine<SpinResponseEx>; any other type throws
            // InvalidCastException here.
            _statemachine = (SweetToothExtendedGameStateMachine<SpinResponseEx>)GameEnvironment.GameStateMachine;
            _statemachine.IdleToBeginRespin.Triggered += BuildIdleToBeginRespins;
            _statemachine.FreeSpinsToBeginRespin.Triggered += BuildIdleToBeginRespins;
            _statemachine.FreeSpinsBeginToBeginRespin.Triggered += BuildIdleToBeginRespins;
            GameEnvironment.SlotState.StartGeneralRespin += OnRespinBeginState;
        }

        private void OnRespinBeginState(SpinResponseEx obj)
        {
            SetActualState(1);
        }

        protected override void OnDispose()
        {
            // This must mirror every subscription made in OnInitialize. A handler left attached
            // keeps the disposed component reachable from the state machine.
            _statemachine.IdleToBeginRespin.Triggered -= BuildIdleToBeginRespins;
            _statemachine.FreeSpinsToBeginRespin.Triggered -= BuildIdleToBeginRespins;
            _statemachine.FreeSpinsBeginToBeginRespin.Triggered -= BuildIdleToBeginRespins;
            GameEnvironment.SlotState.StartGeneralRespin -= OnRespinBeginState;
            base.OnDispose();
        }

        private void BuildIdleToBeginRespins(Monosyne.Events.Event e)
        {
            SetActualState(1);
        }
    }
}
