/*
 * Restricts the stop-to-scatter transition to non-bonus scatter responses that grant no free spins
 * and whose scatter type is not "FREE_SPINS_AT_BONUS_LOGIC".
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.StateMachine
{
	public class RapidFireStopToScatter<TResponse> : StopToScatter<TResponse> where TResponse : SpinResponseEx
	{
		public RapidFireStopToScatter(BaseState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
		{
		}

		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			// This tests ScatterType, while RapidFireStopToBeginFreeSpin tests PayingScatterType.
			return !re.Response.IsBonus && re.Response.IsScatter && re.Response.ScatterType != "FREE_SPINS_AT_BONUS_LOGIC" && re.Response.TotalFreeSpins == 0;
		}
	}
}
