/*
 * Event carrying a request to register an animation for a scene transition: the transition id, the
 * animation id and a factory that produces the interval action on demand.
 */
using Core.Controllers.Infra.Events;
using Monosyne.Actions.Interval;
using System;

namespace BRITEVEX.Machines.Slots.Components.Events
{
	public class RegisterTransitionAnimationEvent : IEvent
	{
		public readonly string TransitionId;
		public readonly string AnimationId;
		public readonly Func<AbstractIntervalAction> ActionFactory;

		public RegisterTransitionAnimationEvent(string transitionId, string animationId, Func<AbstractIntervalAction> actionFactory)
		{
			TransitionId = transitionId;
			AnimationId = animationId;
			ActionFactory = actionFactory;
		}
	}
}
