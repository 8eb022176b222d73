// Stand-in for the reel engine's state machine extensions (ReelsEngine.BaseGame.StateMachine.StateMachineExtensions): a state's
// transitions, the ones added to it (each leaves from the state it was added to until its source state is taken away).
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Monosyne.Fsm;

namespace ReelsEngine.BaseGame.StateMachine
{
    public static partial class StateMachineExtensions
    {
        private static readonly ConditionalWeakTable<BaseState, List<AbstractTransition>> StateTransitions =
            new ConditionalWeakTable<BaseState, List<AbstractTransition>>();

        public static void AddTransition(this BaseState self, AbstractTransition transition)
        {
            StateTransitions.GetOrCreateValue(self).Add(transition);
            transition.SourceState = self;
        }

        /// <summary>The transitions added to the state, in the order they were added.</summary>
        public static IReadOnlyList<AbstractTransition> Transitions(this BaseState self) =>
            StateTransitions.TryGetValue(self, out var transitions) ? transitions : (IReadOnlyList<AbstractTransition>)new AbstractTransition[0];
    }
}
