/*
 * Collects each source and target state passed to AddTransition into a map by key, keeping the
 * first object per key, and attaches the transition to the given source state.
 */
using System.Collections.Generic;

namespace ArtEngine.Base.ArtEngine.StateMachine {
    public class StateMachineBuilder {
        Dictionary<string, State> States = new Dictionary<string, State>();

        public void AddTransition(State state, Transition transition) {
            TryAddState(state);
            TryAddState(transition.State);

            state.AddTransition(transition);
        }

        private void TryAddState(State state) {
            if (!States.ContainsKey(state.Key)) States.Add(state.Key, state);
        }
    }
}
