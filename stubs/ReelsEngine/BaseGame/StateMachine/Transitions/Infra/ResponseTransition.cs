// Stand-in for the reel engine's response transition (ReelsEngine.BaseGame.StateMachine.Transitions.Infra): a transition of
// the slot's game state machine to its target state, fired by a response event its test accepts; its animation (set
// lazily, from the response) plays on the way, and Finished is raised when it has.
using System;
using Monosyne.Actions.Interval;
using Monosyne.Fsm;

namespace ReelsEngine.BaseGame.StateMachine.Transitions.Infra
{
    public class ResponseTransition<T> : AbstractTransition, IResponseTransition<T>
    {
        private Func<T, AbstractIntervalAction> _animation;

        public ResponseTransition(BaseState targetState, ResponseHolder<T> responseHolder)
        {
            TargetState = targetState;
            ResponseHolder = responseHolder;
        }

        public BaseState TargetState { get; }

        protected ResponseHolder<T> ResponseHolder { get; }

        public T CurrentResponse => ResponseHolder != null ? ResponseHolder.CurrentResponse : default(T);

        public T PreviousResponse => ResponseHolder != null ? ResponseHolder.PreviousResponse : default(T);

        public event System.Action Finished;

        public void SetLazyAnimation(Func<T, AbstractIntervalAction> animation) => _animation = animation;

        public void SetLazyAnimation(Func<AbstractIntervalAction> animation) => _animation = _ => animation();

        /// <summary>The lazy animation built from the current and the previous response.</summary>
        public void SetLazyAnimation<TCurrent, TPrevious>(Func<TCurrent, TPrevious, AbstractIntervalAction> animation)
            where TCurrent : T where TPrevious : T
            => _animation = r => animation((TCurrent)(object)r, (TPrevious)(object)PreviousResponse);

        /// <summary>Whether a response event fires this transition; each transition narrows it.</summary>
        protected virtual bool ResponseEventTest(ResponseEvent<T> re) => true;

        /// <summary>Fires for the event when its test accepts it: Triggered, then the animation is built.</summary>
        public bool TryFire(ResponseEvent<T> re)
        {
            if (!ResponseEventTest(re))
                return false;
            OnTriggered(re);
            Action = _animation?.Invoke(re.Response) ?? Action;
            return true;
        }

        /// <summary>The transition's animation has played.</summary>
        public void Finish() => Finished?.Invoke();
    }
}
