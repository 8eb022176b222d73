// Stand-in for the Monosyne engine's action activator: plays an action on a frame pulse. Start begins the action and steps it
// every frame (OnUpdate steps it at once, with no time passed) until it is done; End finishes it at once; either way Ended is
// raised. Stop takes it off the pulse where it is, with no Ended.
using Monosyne.Actions.Interval;

namespace Monosyne.Actions
{
    public class ActionActivator
    {
        private readonly IFramePulse _framePulse;
        private AbstractAction _action;
        private bool _subscribed;

        public ActionActivator(IFramePulse framePulse) : this(framePulse, null)
        {
        }

        public ActionActivator(IFramePulse framePulse, AbstractAction action)
        {
            _framePulse = framePulse;
            _action = action;
        }

        /// <summary>The action played (an interval action; null for another kind of action, which is still played).</summary>
        public AbstractIntervalAction Action
        {
            get => _action as AbstractIntervalAction;
            set => _action = value;
        }

        public bool Started { get; private set; }

        public event System.Action Ended;

        public void Start()
        {
            if (_action == null)
                return;
            _action.Begin();
            Started = true;
            if (!_subscribed && _framePulse != null)
            {
                _subscribed = true;
                _framePulse.FramePulsate += OnFrame;
            }
        }

        /// <summary>Steps the action now, with no time passed (its first update, without waiting for the next frame).</summary>
        public void OnUpdate()
        {
            if (Started && _action.Step(0))
                Finish();
        }

        public void End()
        {
            if (!Started)
                return;
            if (!_action.IsDone)
                _action.End();
            Finish();
        }

        public void Stop()
        {
            Unsubscribe();
            Started = false;
        }

        private void OnFrame(float frameTimeMs)
        {
            if (Started && _action.Step(frameTimeMs))
                Finish();
        }

        private void Finish()
        {
            Unsubscribe();
            Started = false;
            Ended?.Invoke();
        }

        private void Unsubscribe()
        {
            if (!_subscribed)
                return;
            _subscribed = false;
            _framePulse.FramePulsate -= OnFrame;
        }
    }
}
