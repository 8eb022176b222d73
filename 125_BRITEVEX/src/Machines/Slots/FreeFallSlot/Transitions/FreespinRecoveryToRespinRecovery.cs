/*
 * Sends free spin recovery into respin recovery when the restored response is still collapsing and
 * carries non-gift free spins.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot.Transitions
{
	using global::ReelsEngine.BaseGame.StateMachine;
	using global::ReelsEngine.BaseGame.StateMachine.Events;
	using global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
	using Monosyne.Fsm;
	using BRITEVEX.Machines.Networking.Model;

	public class FreespinRecoveryToRespinRecovery<TResponse> : ResponseTransition<TResponse>
		where TResponse : SpinResponseEx
	{
		#region Constructors

		public FreespinRecoveryToRespinRecovery(BaseState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		#endregion

		#region Methods

		/// <summary>
		/// All three must hold, so a collapsing response with gift free spins, or with a free spin
		/// count of 0, fails this test.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
			=> re.Response.IsCollapsing &&
               re.Response.FreeSpins.Count > 0 &&
               !re.Response.FreeSpins.IsGift;

        #endregion
    }
}
