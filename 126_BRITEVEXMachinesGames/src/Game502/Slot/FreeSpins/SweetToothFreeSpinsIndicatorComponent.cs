/*
 * Shows the remaining free-spin count on two scene text nodes and drives a "messenger" control
 * through its free-spin states. OnInitialize resolves the nodes from the configured ids before
 * calling the base initialization. OnStart and OnStop attach and detach the state-machine
 * handlers, so the messenger reacts only between those calls. Entering a free spin switches it to
 * "showFS", and leaving the end-of-free-spins state switches it to "showEnd".
 */
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Games.Game502.Slot.FreeSpins
{
    internal class SweetToothFreeSpinsIndicatorComponent : FreeSpinsIndicatorComponent
    {
        private AbstractNode _fsCounterLeft;
        private AbstractNode _fsCounterRight;
        private ControlNode _messenger;
        private ControlNode _freeSpinsContainer;

        /// <summary>
        /// Both ids are read only in OnInitialize, so they must be assigned before that call.
        /// </summary>
        public string FreeSpinIndicatorLeftNodeId { get; set; }
        public string FreeSpinIndicatorRightNodeId { get; set; }

        protected override void OnStart()
        {
            base.OnStart();
            StateMachine.EndOfFreeSpins.Exited += EndOfFreeSpins_Exited;
            StateMachine.FreeSpin.Entering += FreeSpins_OnEntering;
        }

        protected override void OnStop()
        {
            base.OnStop();
            StateMachine.EndOfFreeSpins.Exited -= EndOfFreeSpins_Exited;
            StateMachine.FreeSpin.Entering -= FreeSpins_OnEntering;
        }

        protected override void OnInitialize()
        {
            _fsCounterLeft = GameEnvironment.RootScene.FindById<AbstractNode>(FreeSpinIndicatorLeftNodeId);
            _fsCounterRight = GameEnvironment.RootScene.FindById<AbstractNode>(FreeSpinIndicatorRightNodeId);
            _messenger = GameEnvironment.RootScene.BfSearch<ControlNode>("messenger");
            // The "free_spin" control is searched for only beneath the messenger node, not across
            // the whole scene.
            _freeSpinsContainer = _messenger.BfSearch<ControlNode>("free_spin");

            base.OnInitialize();
        }

        /// <summary>
        /// The base indicator handles the update only when the left counter is missing and the
        /// right one exists. Otherwise, nothing changes outside free spins. During free spins, the
        /// container goes to "fs_one" for a count of 1 and to "fs_many" for any other count, and
        /// both counters show the count. Example: a count of 3 shows "3" twice in state "fs_many".
        /// </summary>
        protected override void UpdateIndicator(SpinResponseEx response)
        {
            if (_fsCounterLeft == null && _fsCounterRight != null)
            {
                base.UpdateIndicator(response);
                return;
            }

            if (GameEnvironment.SlotState.IsFreespins)
            {
                var isOneFreeSpin = response.FreeSpins.Count == 1;
                _freeSpinsContainer.ToState(isOneFreeSpin ? "fs_one" : "fs_many");
                _fsCounterLeft.ChangeText(response.FreeSpins.Count.ToString());
                _fsCounterRight.ChangeText(response.FreeSpins.Count.ToString());
            }
        }

        private void FreeSpins_OnEntering()
        {
            _messenger.ToState("showFS");
        }

        private void EndOfFreeSpins_Exited()
        {
            _messenger.ToState("showEnd");
        }
    }
}
