/*
 * Finds the scene's "messenger" control node once at initialization and switches it to its
 * "showEnd" state each time the state machine enters the end-of-free-spins state. The handler is
 * attached in OnStart and detached in OnStop, so it only reacts between those two calls.
 */
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.Common;

namespace BRITEVEX.Machines.Games.Game487.Slot.FreeSpinsIndicator
{
    public class HappyLionCrackItFreeSpinsIndicatorComponent : CashSlotFreeSpinsIndicatorComponent
    {
        private ControlNode _freeSpinsIndicator;
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _freeSpinsIndicator = GameEnvironment.RootScene.BfSearch<ControlNode>("messenger");
        }

        protected override void OnStart()
        {
            base.OnStart();
            StateMachine.EndOfFreeSpins.Entering += EndOfFreeSpins_OnEntering;
        }

        protected override void OnStop()
        {
            base.OnStop();
            // Detaching here keeps a stopped component from switching the node's state.
            StateMachine.EndOfFreeSpins.Entering -= EndOfFreeSpins_OnEntering;
        }

        private void EndOfFreeSpins_OnEntering()
        {
            _freeSpinsIndicator.ToState("showEnd");
        }
    }
}
