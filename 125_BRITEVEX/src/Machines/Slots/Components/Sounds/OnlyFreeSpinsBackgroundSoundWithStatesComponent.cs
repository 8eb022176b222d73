/*
 * Plays background sound only around free spins. It ends the sound when free spins are about to
 * stop or when an icon sound plays during free spins, and it restarts the sound on recovery into
 * free spins and after the welcome popup closes. OnDispose removes the two handlers that
 * SubscribeHoldActionOnFreeSpins adds.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Components.Sounds
{
    public class OnlyFreeSpinsBackgroundSoundWithStatesComponent : FreeSpinsSoundWithStatesComponent
    {
        protected override void OnInitialize()
        {
            CreateBgSound();
            CreateHoldAction();
            SubscribeHoldActionOnFreeSpins();
            SubscribeToStateMachine();
        }

        protected override bool ShouldRestoreBackgroundSound()
        {
            // True during free spins, and also on the spin that leads into the first free spin.
            return GameEnvironment.SlotState.IsFreespins || CurrentResponse.Spin.NextSpinWillBeFirstFreeSpin;
        }

        protected override void PlayIconSound()
        {
            if(GameEnvironment.SlotState.IsFreespins)
            {
                EndBgSound();
            }
        }

        protected override void SubscribeHoldActionOnFreeSpins()
        {
            GameEnvironment.GameStateMachine.InitToFreeSpinRecovery.Triggered += OnInitToFreeSpinRecovery;
            GameEnvironment.SlotState.BeforeStopFreeSpins += OnBeforeStopFreeSpins;
        }
        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {
            // Ends the current sound before restoring it, so the restore starts from a stopped
            // sound.
            if (SimpleEventWithId.IsSimpleEvent(e, "StartFreeSpinAfterClosedWelcomePopup"))
            {
                EndBgSound();
                RestoreBackgroundSound();
            }

            return base.HandleEvent(e);
        }
        protected override void OnDispose()
        {
            base.OnDispose();
            GameEnvironment.GameStateMachine.InitToFreeSpinRecovery.Triggered -= OnInitToFreeSpinRecovery;
            GameEnvironment.SlotState.BeforeStopFreeSpins -= OnBeforeStopFreeSpins;
        }

        private void OnInitToFreeSpinRecovery(Monosyne.Events.Event obj)
        {
            EndBgSound();
            StartBgSound();
        }

        private void OnBeforeStopFreeSpins(SpinResponseEx spinResponseEx)
        {
            EndBgSound();
        }
    }
}
