/*
 * Transition that fires on a spin response with respins remaining, then reposts a SpinEvent to the
 * state machine.
 */
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.States;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
	public class StopToRespins<TResponse> : RepostResponseTransition<TResponse> where TResponse : SpinResponseEx
	{
		public StopToRespins(BaseState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
		{

		}

		protected override void RepostEvent()
		{
			StateMachine.SendEvent(new SpinEvent());
		}

		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			// Passes only if the current response has respins, and either there is no previous
			// response or the previous one also had respins.
			return (re.Response.RespinCount > 0) && ((PreviousResponse == null) || (PreviousResponse.RespinCount > 0));
		}
	}
}
