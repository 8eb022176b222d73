/*
 * Switches the slot and reel background nodes between their "fs" and "default" states as general
 * free spins start and stop on the slot state. Both nodes are found by breadth-first search at
 * initialization. Either one may be missing, and when both are missing no handlers are subscribed.
 */
using Monosyne.Events;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components
{
    public class FreeSpinsBackgroundComponent : SlotComponentBase
    {
        protected ControlNode SlotBgObject;
        protected ControlNode ReelBgObject;

        protected override void OnInitialize()
        {
            SlotBgObject = GameEnvironment.RootScene.BfSearch<ControlNode>("slot_bg");
            ReelBgObject = GameEnvironment.RootScene.BfSearch<ControlNode>("reel_bg");
        }

        protected override void OnStart()
        {
            if (SlotBgObject == null && ReelBgObject == null)
                return;

            GameEnvironment.SlotState.StartGeneralFreeSpins += OnStartFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins += OnStopFreeSpins;
        }

        protected override void OnStop()
        {
            // Uses the same check as OnStart, and the nodes are not reassigned in between, so
            // unsubscription matches subscription.
            if (SlotBgObject == null && ReelBgObject == null)
                return;

            GameEnvironment.SlotState.StartGeneralFreeSpins -= OnStartFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins -= OnStopFreeSpins;
        }

        protected void OnStopFreeSpins(SpinResponseEx spinResponseEx)
        {
            SetRegularSpinBg();
        }

        protected void OnStartFreeSpins(SpinResponseEx spinResponseEx)
        {
            SetFreeSpinBg(spinResponseEx.FreeSpinModeId);
        }

        /// <summary>
        /// The base ignores the mode id; an override can pick a background per mode.
        /// </summary>
        public virtual void SetFreeSpinBg(int freeSpinModeId)
        {
            SetFreeSpinBg();
        }

        public virtual void SetFreeSpinBg()
        {
            // Each node is switched only if it was found.
            if (SlotBgObject != null)
                SlotBgObject.StateMachine.SendEvent(new ParamEvent<string>("fs"));
            if (ReelBgObject != null)
                ReelBgObject.StateMachine.SendEvent(new ParamEvent<string>("fs"));
        }

        protected virtual void SetRegularSpinBg()
        {
            if (SlotBgObject != null)
                SlotBgObject.StateMachine.SendEvent(new ParamEvent<string>("default"));
            if (ReelBgObject != null)
                ReelBgObject.StateMachine.SendEvent(new ParamEvent<string>("default"));
        }
    }
}
