// Stand-in for the Monosyne engine's control node: a container with a state machine (its visual states).
using Monosyne.Fsm;

namespace Monosyne.Scene.V3
{
    public class ControlNode : ContainerNode
    {
        private BaseState _stateMachine;

        public ControlNode(Game game) : base(game)
        {
        }

        /// <summary>Made on first use; a placeholder control's machine has every state it is asked for.</summary>
        public BaseState StateMachine =>
            _stateMachine ?? (_stateMachine = new BaseState(Id, Game?.FramePulse) { IsPlaceholder = IsPlaceholder });
    }
}
