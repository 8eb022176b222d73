using Core.Controllers.Infra.Events;
using Monosyne.Events;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Params;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.SpinSettings;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator
{
    /// <summary>
    /// Switches the slot background to its free-spin look when the welcome popup closes or a
    /// free-spin recovery goes back into free spins.
    /// </summary>
    public class FixedFreeSpinsBackgroundComponent : FreeSpinsBackgroundComponent
    {
        /// <summary>
        /// OnStart and OnStop use the same check, so handlers are only removed where they were
        /// added.
        /// </summary>
        protected override void OnStart()
        {
            // all other code causes visibility issues, so don't do anything if there is no background object
            // (ex fortune reel robot)
            if ((SlotBgObject == null) && (ReelBgObject == null))
            {
                return;
            }

            StateMachine.FreeSpinRecoveryToFreeSpin.Triggered += OnFreeSpinRecoveryToFreeSpinTriggered;
            GameEnvironment.SlotState.StopGeneralFreeSpins += OnStopFreeSpins;
        }

        protected override void OnStop()
        {
            // all other code causes visibility issues, so don't do anything if there is no background object
            // (ex fortune reel robot)
            if ((SlotBgObject == null) && (ReelBgObject == null))
            {
                return;
            }

            StateMachine.FreeSpinRecoveryToFreeSpin.Triggered -= OnFreeSpinRecoveryToFreeSpinTriggered;
            GameEnvironment.SlotState.StopGeneralFreeSpins -= OnStopFreeSpins;
        }

        protected override bool HandleEvent(IEvent e)
        {
            // The event is handled here and still passed to the base, which can also act on it.
            if (SimpleEventWithId.IsSimpleEvent(e, "StartFreeSpinAfterClosedWelcomePopup"))
            {
                SetFreeSpinBg();
            }

            return base.HandleEvent(e);
        }

        private void OnFreeSpinRecoveryToFreeSpinTriggered(Event e)
        {
            SetFreeSpinBg();
        }
    }
}
