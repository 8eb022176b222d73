// Stand-in for the reel engine's waiting action (ReelsEngine.BaseGame): done once the event it watches is raised after it began.
using System;
using Monosyne.Actions.Interval;

namespace ReelsEngine.BaseGame
{
    public class WaitForEventAction : AbstractIntervalAction
    {
        private readonly System.Action<System.Action> _subscribe;
        private readonly System.Action<System.Action> _unsubscribe;
        private bool _raised;

        public WaitForEventAction(System.Action<System.Action> subscribe, System.Action<System.Action> unsubscribe)
        {
            _subscribe = subscribe;
            _unsubscribe = unsubscribe;
        }

        public override void Begin()
        {
            base.Begin();
            _raised = false;
            _subscribe(OnRaised);
        }

        public override void End()
        {
            _unsubscribe(OnRaised);
            base.End();
        }

        private void OnRaised() => _raised = true;

        protected override bool Update(float elapsedTime, float lastUpdateTime) => _raised;
    }
}
