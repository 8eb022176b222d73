/*
 * Drives the free-spins counter held in the messenger scene node. OnInitialize looks up the
 * messenger and its left and right counter nodes, OnStart hooks the respin start trigger and the
 * end-of-free-spins exit, and OnStop unhooks them in reverse order. Showing switches the messenger
 * to showFS once and then sets both counters; hiding returns it to default, with _isIndicatorShown
 * keeping these state switches from repeating.
 */
using Core.Controllers.Infra.Events;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using BRITEVEX.SlotEventDispatcher;
using Monosyne.Ext.Utils;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace BRITEVEX.Machines.Games.Game520.Slot.FreeSpins
{
    public class GrandSumoFreeSpinsIndicatorComponent : FreeSpinsIndicatorComponent
    {
        private const string FsLeftNode = "fs_left";
        private const string FsRightNode = "fs_right";
        private const string LeftNodeTextId = "numm_fs_left";
        private const string RightNodeTextId = "numm_fs_right";

        private ControlNode _messengerControlNode;
        private ControlNode _fsLeftNode;
        private ControlNode _fsRightNode;
        private AbstractNode _txtFreeSpinsIndicatorLeft;
        private AbstractNode _txtFreeSpinsIndicatorRight;
        /// <summary>
        /// True between the first show and the next hide; guards the messenger state changes.
        /// </summary>
        private bool _isIndicatorShown;

        public GrandSumoFreeSpinsIndicatorComponent() : base(null)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _isIndicatorShown = false;
            _messengerControlNode = GameEnvironment.RootScene.BfSearch<ControlNode>("messenger");
            // Null-conditional lookups leave the counter nodes null when the messenger is missing
            // instead of throwing here.
            _fsLeftNode = _messengerControlNode?.BfSearch<ControlNode>(FsLeftNode);
            _fsRightNode = _messengerControlNode?.BfSearch<ControlNode>(FsRightNode);
            _txtFreeSpinsIndicatorLeft = _fsLeftNode?.BfSearch<AbstractNode>(LeftNodeTextId);
            _txtFreeSpinsIndicatorRight = _fsRightNode?.BfSearch<AbstractNode>(RightNodeTextId);
        }

        protected override void OnStart()
        {
            base.OnStart();
            ((ExtendedRespinGameStateMachine<SpinResponseEx>)StateMachine).StopToBeginRespins.Triggered += StopToBeginRespinsOnTriggered;
            StateMachine.EndOfFreeSpins.Exited += EndOfFreeSpins_Exited;
        }

        protected override void OnStop()
        {
            StateMachine.EndOfFreeSpins.Exited -= EndOfFreeSpins_Exited;
            ((ExtendedRespinGameStateMachine<SpinResponseEx>)StateMachine).StopToBeginRespins.Triggered -= StopToBeginRespinsOnTriggered;
            base.OnStop();
        }

        protected override bool HandleEvent(IEvent e)
        {
            // The explicit ShowFreeSpinsIndicator event shows the counter from the current
            // response without checking the free-spin state, and returns false instead of passing
            // the event to the base handler.
            if (SimpleEventWithId.IsSimpleEvent(e, "ShowFreeSpinsIndicator"))
            {
                UpdateIndicatorInternal(StateMachine.MakeRequest.CurrentResponse.FreeSpins.Count);
                return false;
            }

            return base.HandleEvent(e);
        }

        protected override void UpdateIndicator(SpinResponseEx response)
        {
            // Regular updates only reach the view while the slot is in free spins.
            if (GameEnvironment.SlotState.IsFreespins)
            {
                UpdateIndicatorInternal(response.FreeSpins.Count);
            }
        }

        protected override void HideIndicator()
        {
            if (_isIndicatorShown)
            {
                _isIndicatorShown = false;
                _messengerControlNode.ToState("default");
            }
        }

        private void StopToBeginRespinsOnTriggered(Monosyne.Events.Event @event)
        {
            HideIndicator();
        }

        private void UpdateIndicatorInternal(int freeSpinsCount)
        {
            if (!_isIndicatorShown)
            {
                _messengerControlNode.ToState("showFS");
                _isIndicatorShown = true;
            }

            // A count of exactly 1 selects fs_one; every other count, including 0, selects
            // fs_many. Example: 3 gives fs_many with text 3 on both sides.
            _fsLeftNode.ToState(freeSpinsCount == 1 ? "fs_one" : "fs_many");
            _fsRightNode.ToState(freeSpinsCount == 1 ? "fs_one" : "fs_many");
            _txtFreeSpinsIndicatorLeft.ChangeText(freeSpinsCount.ToString());
            _txtFreeSpinsIndicatorRight.ChangeText(freeSpinsCount.ToString());
        }

        /// <summary>
        /// Moves the messenger to show without touching _isIndicatorShown, so a later HideIndicator
        /// still switches it to default.
        /// </summary>
        private void EndOfFreeSpins_Exited()
        {
            _messengerControlNode.ToState("show");
        }
    }
}
