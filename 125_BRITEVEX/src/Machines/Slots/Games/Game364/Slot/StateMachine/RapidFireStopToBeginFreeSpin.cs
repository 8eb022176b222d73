/*
 * Opens the stop-to-begin-free-spins transition only for a non-bonus response that has free spins
 * pending, paying-scatter type "FREE_SPINS_AT_BONUS_LOGIC", a non-empty FreeSpins set and
 * FreeSpins not marked as a gift.
 */
using BRITEVEX.Machines.Networking.Model;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.StateMachine
{
	public class RapidFireStopToBeginFreeSpin<TResponse> : StopToBeginFreeSpin<TResponse> where TResponse : SpinResponseEx
	{
		public RapidFireStopToBeginFreeSpin(BaseState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
		{
		}

		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			// The && chain stops at the first failed check, so IsGift is read only after Count has
			// been found positive.
			return !re.Response.IsBonus &&
				re.Response.TotalFreeSpins > 0 &&
				re.Response.PayingScatterType == "FREE_SPINS_AT_BONUS_LOGIC" &&				
				re.Response.FreeSpins.Count > 0 &&
				!re.Response.FreeSpins.IsGift;
		}
	}
}
