/*
 * Extension methods that set a transition's animation to a GCFriendlyLazyAction built from a
 * factory, and return that action. The response overloads read CurrentResponse and
 * PreviousResponse inside the lambda. They therefore see the transition's responses as of when the
 * factory is invoked, not when SetLazyAnimation is called.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using System;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

namespace BRITEVEX.Machines.Slots
{
    public static class StateMachineExtensions
    {
        public static AbstractIntervalAction SetLazyAnimation<T>(this T @this, Func<AbstractIntervalAction> actionFactory) where T : Monosyne.Fsm.AbstractTransition
        {
            var action = new GCFriendlyLazyAction(actionFactory);

            @this.Action = action;
            return action;
        }

        public static AbstractIntervalAction SetLazyAnimation<T>(this T @this, Func<SpinResponseEx, AbstractIntervalAction> actionFactory) where T : Monosyne.Fsm.AbstractTransition, IResponseTransition<SpinResponseEx>
        {
            // The lambda captures the transition itself, not its response, so it picks up later
            // responses.
            var action = new GCFriendlyLazyAction(() => actionFactory(@this.CurrentResponse));

            @this.Action = action;
            return action;
        }
        public static AbstractIntervalAction SetLazyAnimation<T>(this T @this, Func<SpinResponseEx, SpinResponseEx, AbstractIntervalAction> actionFactory) where T : Monosyne.Fsm.AbstractTransition, IResponseTransition<SpinResponseEx>
        {
            var action = new GCFriendlyLazyAction(() => actionFactory(@this.CurrentResponse, @this.PreviousResponse));

            @this.Action = action;
            return action;
        }
    }
}
