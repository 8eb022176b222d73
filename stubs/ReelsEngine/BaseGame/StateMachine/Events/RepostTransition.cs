// Stand-in for the reel engine's reposting transition (ReelsEngine.BaseGame.StateMachine.Events.RepostTransition): an engine
// transition to its target state that, once taken, posts an event again to the state machine it belongs to.
using Monosyne.Fsm;

namespace ReelsEngine.BaseGame.StateMachine.Events
{
    public class RepostTransition : AbstractTransition
    {
        public RepostTransition(BaseState targetState)
        {
            TargetState = targetState;
            Triggered += _ =>
            {
                if (StateMachine != null)
                    RepostEvent();
            };
        }

        public BaseState TargetState { get; }

        /// <summary>The state machine the event is posted to again.</summary>
        public BaseState StateMachine { get; set; }

        public virtual bool EventTest(global::Monosyne.Events.Event e) => false;

        protected virtual void RepostEvent()
        {
        }
    }
}
