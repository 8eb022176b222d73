/*
 * A transition from the Idle state to the begin-free-spins state. It accepts a response event only
 * when the response says free spins are beginning and the next spin will be a free spin.
 */
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins;

namespace BRITEVEX.Machines.Games.Game498.Slot.GameStateMachine
{
	public class HappyRedIdleToBeginFreeSpin : IdleToBeginFreeSpin<SpinResponseEx>
	{
		public HappyRedIdleToBeginFreeSpin(BaseState targetState, ResponseHolder<SpinResponseEx> responseHolder) : base(targetState, responseHolder)
		{
		}

		protected override bool ResponseEventTest(ResponseEvent<SpinResponseEx> re)
		{
			return re.Response.FreeSpins.IsBegin && re.Response.Spin.NextSpinWillBeFreeSpin;
		}
	}
}
