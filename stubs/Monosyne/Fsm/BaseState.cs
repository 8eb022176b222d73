// Stand-in for the Monosyne engine's state machine (a state holding states): an event named after a state makes
// that state the active one and plays its EnterAction on the game's frame pulse. It starts in the state "default".
// A placeholder control's machine (see AbstractNode) has every state it is asked for (each a machine of its own).
// EventPosted is raised for each event sent to the machine; the frame pulse it plays on may be set.
using System.Collections.Generic;
using Monosyne.Events;

namespace Monosyne.Fsm
{
    public class BaseState : AbstractState
    {
        public const string DefaultStateId = "default";

        private readonly Dictionary<string, AbstractState> _states = new Dictionary<string, AbstractState>();
        private IFramePulse _framePulse;
        private AbstractState _active;
        private bool _stepping;

        public BaseState(string id, IFramePulse framePulse = null) : base(id)
        {
            _framePulse = framePulse;
            _active = AddState(new AbstractState(DefaultStateId));
        }

        /// <summary>
        /// A placeholder machine's states are machines too (as a spine's are), each in its own "default" state; the
        /// state it starts in counts as entered.
        /// </summary>
        public bool IsPlaceholder
        {
            get => _isPlaceholder;
            set
            {
                _isPlaceholder = value;
                if (value && _states.Count == 1 && _active.Id == DefaultStateId && !(_active is BaseState))
                {
                    _active = AddState(NewPlaceholderState(DefaultStateId));
                    _active.EnterAction.End();
                }
            }
        }

        private bool _isPlaceholder;

        private BaseState NewPlaceholderState(string id)
        {
            var state = new BaseState(id, _framePulse) { _isPlaceholder = true };
            state._active.EnterAction.End();
            return state;
        }

        public AbstractState ActiveState => _active;

        /// <summary>The pulse the entering actions play on.</summary>
        public IFramePulse FramePulse
        {
            get => _framePulse;
            set => _framePulse = value;
        }

        /// <summary>Raised for each event sent to the machine.</summary>
        public event System.Action<Event> EventPosted;

        /// <summary>Raised when the machine goes to another state.</summary>
        public event System.Action ActiveStateChanged;

        /// <summary>The machine's states.</summary>
        public IReadOnlyList<AbstractState> Children => new List<AbstractState>(_states.Values);

        public AbstractState AddState(AbstractState state)
        {
            _states[state.Id] = state;
            state.Parent = this;
            return state;
        }

        public override AbstractState FindStateById(string id)
        {
            if (id == null)
                return null;
            if (!_states.TryGetValue(id, out var state) && IsPlaceholder)
                state = AddState(NewPlaceholderState(id));
            return state;
        }

        /// <summary>Starts the machine over: back in its "default" state (the state it was in has its action ended).</summary>
        public void Restart()
        {
            if (_active.EnterAction != null && !_active.EnterAction.IsDone)
                _active.EnterAction.End();
            _active = FindStateById(DefaultStateId);
        }

        /// <summary>The machine's active states (its one active state).</summary>
        public IReadOnlyList<AbstractState> GetActiveStates() => new[] { _active };

        /// <summary>As SendEvent, for the event of that name.</summary>
        public void SendEvent(string eventName) => SendEvent(new Event(eventName));

        /// <summary>Goes to the state the event names (when there is one); the previous state's action is ended.</summary>
        public void SendEvent(Event e)
        {
            EventPosted?.Invoke(e);
            var target = FindStateById(e?.Name);
            if (target == null)
                return;
            var previous = _active;
            if (previous.EnterAction != null && !previous.EnterAction.IsDone && previous != target)
                previous.EnterAction.End();
            _active = target;
            if (previous != target)
                ActiveStateChanged?.Invoke();
            target.RaiseEntered();
            var action = target.EnterAction;
            if (action == null)
                return;
            action.Begin();
            if (_framePulse == null)
            {
                action.End();
                target.RaiseFinished();
                return;
            }
            if (!_stepping)
            {
                _framePulse.FramePulsate += OnFrame;
                _stepping = true;
            }
        }

        private void OnFrame(float frameTimeMs)
        {
            var action = _active.EnterAction;
            if (action == null || action.IsDone || action.Step(frameTimeMs))
            {
                _framePulse.FramePulsate -= OnFrame;
                _stepping = false;
                _active.RaiseFinished();
            }
        }
    }
}
