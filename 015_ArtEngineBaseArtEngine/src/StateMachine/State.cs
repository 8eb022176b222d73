/*
 * A named node whose enter and exit actions are multicast delegates that start as no-ops, so
 * Active and Deactivate can call them without null checks and subscribers can add to them with +=.
 */
using System;
using System.Collections.Generic;

namespace ArtEngine.Base.ArtEngine.StateMachine {
    public class State {
        public readonly string Key;
        public readonly List<Transition> Transitions;

        public Action ActionEntered = () => { };
        public Action ActionExited = () => { };

        public State(string key) {
            Key = key;
            Transitions = new List<Transition>();
        }

        public void Active() {
            ActionEntered();
        }

        public void Deactivate() {
            ActionExited();
        }

        public void AddTransition(Transition transition) {
            Transitions.Add(transition);
        }
    }
}
