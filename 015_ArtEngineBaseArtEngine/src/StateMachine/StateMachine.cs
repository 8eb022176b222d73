/*
 * Runs a graph of State objects one state at a time. The constructor picks the starting state by
 * key, Start enters it once, and each later Resume moves along at most one active transition.
 * Subscribers attach to a state's enter or exit delegate by key and detach by disposing the
 * returned handle.
 */
using System;
using System.Collections.Generic;
using Core.Utils;

namespace ArtEngine.Base.ArtEngine.StateMachine {
    public class StateMachine : IStateMachine {
        private readonly Dictionary<string, State> _states;
        private State _currentState;
        private bool IsActive;

        /// <summary>
        /// Throws KeyNotFoundException if currentKey is not in the map; the starting state is not
        /// entered until Start.
        /// </summary>
        public StateMachine(string currentKey, Dictionary<string, State> state) {
            _states = state;
            _currentState = _states[currentKey];
            IsActive = false;
        }

        public void Start() {
            if (IsActive) {
                return;
            }

            IsActive = true;
            _currentState.Active();
        }

        /// <summary>
        /// Does nothing before Start; a state with no active transition stays current.
        /// </summary>
        public void Resume() {
            if (!IsActive) {
               return;
            }

            // The first active transition, in list order, exits the current state and enters its
            // target; the later ones of the left state are not checked.
            foreach (var transition in _currentState.Transitions) {
                if (transition.IsActive()) {
                    _currentState.Deactivate();
                    _currentState = transition.State;
                    _currentState.Active();
                    break;
                }
            }
        }

        /// <summary>
        /// An unknown key throws; disposing the result removes the same handler again.
        /// </summary>
        public IDisposable SubscribeStateEntered(string key, Action action) {
            var state = _states[key];
            state.ActionEntered += action;
            return new Disposable(() => { state.ActionEntered -= action; });
        }

        public IDisposable SubscribeStateExited(string key, Action action) {
            var state = _states[key];
            state.ActionExited += action;
            return new Disposable(() => { state.ActionExited -= action; });
        }
    }
}
