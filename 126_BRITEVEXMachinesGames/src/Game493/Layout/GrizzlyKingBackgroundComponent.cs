/*
 * Switches the multi-engine free-spins background to the respins background when a respin run
 * starts. It subscribes to the IdleToBeginRespin transition's Triggered event on initialize and
 * unsubscribes on dispose.
 */
namespace BRITEVEX.Machines.Games.Game493.Layout
{
    using Machines.Slots.Games.Common.CashSlotComponents.UIComponents;
    // using Machines.Slots.Games.Common.FcsStateMachine.GameStateMachine; (a namespace the program does not hold; nothing of it is used here)
    using BRITEVEX.Machines.Games.Game493.GameStateMachine;

    public class GrizzlyKingBackgroundComponent : CashSlotMultiEngineFreeSpinsBackgroundComponentV3
    {
        private GrizzlyKingExtendedGameStateMachine<Machines.Networking.Model.SpinResponseEx> _statemachine;


        protected override void OnInitialize()
        {
            base.OnInitialize();

            // GameEnvironment.GameStateMachine must be a GrizzlyKingExtendedGameStateMachine of
            // SpinResponseEx, with its transitions already created, or the cast throws or the
            // subscription fails on a null transition.
            _statemachine =
                (GrizzlyKingExtendedGameStateMachine<Machines.Networking.Model.SpinResponseEx>)GameEnvironment.GameStateMachine;

            _statemachine.IdleToBeginRespin.Triggered += BuildIdleToBeginRespins;
        }

        protected override void OnDispose()
        {
            // Unsubscribing before base disposal keeps the transition from calling back into a
            // disposed component.
            _statemachine.IdleToBeginRespin.Triggered -= BuildIdleToBeginRespins;
            base.OnDispose();
        }

        private void BuildIdleToBeginRespins(Monosyne.Events.Event e)
        {
            SetReSpinsBg();
        }
    }
}
