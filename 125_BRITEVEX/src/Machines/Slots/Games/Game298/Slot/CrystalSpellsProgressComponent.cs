/*
 * Drives the multiplier progress display node from the collapsing state of a free-fall state
 * machine's respin responses. When the game is initialised, it shows the state for the current
 * response and ends the running enter action. When a respin transition triggers, it shows the
 * previous response; when the transition finishes, it shows the current one unless that response
 * is still collapsing. OnInitialize must run before OnStart, which subscribes the handlers that
 * OnStop removes.
 */
using System.Linq;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Game298.Slot
{
    internal class CrystalSpellsProgressComponent : SlotComponentBase
    {
        /// <summary>
        /// The slot's state machine cast to the free-fall type; `as` yields null for any other
        /// type, so OnStart needs the slot to use this type.
        /// </summary>
        private FreeFallSlot.FreeFallGameStateMachine<Machines.Networking.Model.SpinResponseEx> _jsm;
        private Monosyne.Scene.V3.ControlNode _multiplier;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Finds the display node by name through a breadth-first search of the root scene.
            _multiplier = GameEnvironment.RootScene.BfSearch<Monosyne.Scene.V3.ControlNode>("multiplayer_cont");
            _jsm = StateMachine as FreeFallSlot.FreeFallGameStateMachine<Machines.Networking.Model.SpinResponseEx>;
        }

        protected override void OnStart()
        {
            base.OnStart();

            StateMachine.InitGame.Entered += CheckCurrentResponse;
            _jsm.RespinToRegularSpin.Triggered += OnBangAnimationTriggered;
            _jsm.RespinToStop.Triggered += OnBangAnimationTriggered;
            _jsm.RespinToFreeSpin.Triggered += OnBangAnimationTriggered;
            _jsm.RespinToGiftSpin.Triggered += OnBangAnimationTriggered;
            _jsm.RespinToRegularSpin.Finished += OnBangAnimationFinished;
            _jsm.RespinToStop.Finished += OnBangAnimationFinished;
            _jsm.RespinToFreeSpin.Finished += OnBangAnimationFinished;
            _jsm.RespinToGiftSpin.Finished += OnBangAnimationFinished;
        }

        protected override void OnStop()
        {
            base.OnStop();

            StateMachine.InitGame.Entered -= CheckCurrentResponse;
            _jsm.RespinToRegularSpin.Triggered -= OnBangAnimationTriggered;
            _jsm.RespinToStop.Triggered -= OnBangAnimationTriggered;
            _jsm.RespinToFreeSpin.Triggered -= OnBangAnimationTriggered;
            _jsm.RespinToGiftSpin.Triggered -= OnBangAnimationTriggered;
            _jsm.RespinToRegularSpin.Finished -= OnBangAnimationFinished;
            _jsm.RespinToStop.Finished -= OnBangAnimationFinished;
            _jsm.RespinToFreeSpin.Finished -= OnBangAnimationFinished;
            _jsm.RespinToGiftSpin.Finished -= OnBangAnimationFinished;
        }

        private void CheckCurrentResponse()
        {
            var responce = _jsm.Respin.CurrentResponse;
            ChangeState(responce);

            // Ends the enter action of the first active state so its animation completes at once
            // on init.
            if(_multiplier.StateMachine.GetActiveStates() != null && _multiplier.StateMachine.GetActiveStates().Count > 0)
            {
                _multiplier.StateMachine.GetActiveStates()[0].EnterAction.End();
            }
        }

        private void OnBangAnimationTriggered(Monosyne.Events.Event @event)
        {
            // When a transition triggers, the display still shows the response that led into it.
            var response = _jsm.Respin.PreviousResponse;
            ChangeState(response);
        }

        private void OnBangAnimationFinished()
        {
            // While the current response is still collapsing, the display keeps the previous
            // response's step.
            var response = _jsm.Respin.CurrentResponse.IsCollapsing ? _jsm.Respin.PreviousResponse : _jsm.Respin.CurrentResponse;
            ChangeState(response);
        }

        private void ChangeState(Machines.Networking.Model.SpinResponseEx responce)
        {
            // A non-collapsing response resets the display with the "default" event.
            if (responce.IsCollapsing)
            {
                // Event names are zero-based, so currentProgress 3 posts "item_2_on"; First throws
                // InvalidOperationException when no state is active.
                var current = responce.ProgressiveStates.First(p => p.isActive);
                PostEvent($"item_{current.currentProgress - 1}_on");
            }
            else PostEvent("default");
        }

        private void PostEvent(string name)
        {
            // Each name is sent to the node's own state machine as a string-parameter event.
            var ev = new Monosyne.Events.ParamEvent<string>(name);
            _multiplier.StateMachine.SendEvent(ev);
        }
    }
}
