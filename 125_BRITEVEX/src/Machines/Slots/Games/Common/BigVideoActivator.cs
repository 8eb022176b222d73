/*
 * Drives a video container's state machine from reel animation calls. Start sends the state name
 * built from the parameters and Stop sends default. AnimationDuration reports the length of that
 * named state's enter action.
 */
using Monosyne.Scene.V3;
using ReelsEngine;
using Monosyne.Events;

namespace BRITEVEX.Machines.Slots.Games.Common
{
	public class BigVideoActivator : IReelAnimationActivator
	{
		private readonly ControlNode _videoContainer;

		public ReelEngine Engine { get; set; }

		public BigVideoActivator(ControlNode videoContainer)
		{
			_videoContainer = videoContainer;
		}

		public void Start(IReelActivatorParameters parameters)
		{
			var stateMachinne = _videoContainer.StateMachine;
			var paramEvent = new ParamEvent<string>(GetStateName(parameters));
			stateMachinne.SendEvent(paramEvent);
		}

		public void Stop(IReelActivatorParameters parameters)
		{
			var stateMachinne = _videoContainer.StateMachine;
			var paramEvent = new ParamEvent<string>("default");
			stateMachinne.SendEvent(paramEvent);
		}

		public float AnimationDuration(IReelActivatorParameters parameters)
		{
			var stateMachinne = _videoContainer.StateMachine;
			var state = stateMachinne.FindStateById<Monosyne.Fsm.BaseState>(GetStateName(parameters));
			// A missing state, or one without an enter action, gives a duration of 0.
			if (state == null || state.EnterAction == null)
			{
				return 0;
			}
			return state.EnterAction.DurationInMilliseconds;
		}

		private string GetStateName(IReelActivatorParameters parameters)
		{
			// For example, icon 3 on reel 2 at position 1 gives icon_3_2_1.
			return $"icon_{parameters.IconIndex}_{parameters.ReelNumber}_{parameters.IconPosition}";
		}
	}
}
