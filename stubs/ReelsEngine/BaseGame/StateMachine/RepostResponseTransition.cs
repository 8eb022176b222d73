// Stand-in for the reel engine's reposting response transition (ReelsEngine.BaseGame.StateMachine.RepostResponseTransition<T>):
// a response transition that, once it has played, posts an event again to the state machine it belongs to (a respin
// transition posts a new spin, so the next spin needs no player input).
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

namespace ReelsEngine.BaseGame.StateMachine
{
    public class RepostResponseTransition<T> : ResponseTransition<T>
    {
        public RepostResponseTransition(BaseState targetState, ResponseHolder<T> responseHolder) : base(targetState, responseHolder)
        {
            Finished += () =>
            {
                if (StateMachine != null)
                    RepostEvent();
            };
        }

        /// <summary>Whether an event fires this transition: a response event its test accepts (some transitions take others).</summary>
        public virtual bool EventTest(global::Monosyne.Events.Event e) => e is ResponseEvent<T> re && ResponseEventTest(re);

        /// <summary>The state machine the event is posted to again.</summary>
        public BaseState StateMachine { get; set; }

        protected virtual void RepostEvent()
        {
        }
    }
}
