/*
 * Sends gift spin recovery into respin recovery when the restored response is still collapsing and
 * carries gift free spins.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot.Transitions
{
	using global::ReelsEngine.BaseGame.StateMachine;
	using global::ReelsEngine.BaseGame.StateMachine.Events;
	using Monosyne.Fsm;
	using global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
	using BRITEVEX.Machines.Networking.Model;

	public class GiftSpinRecoveryToRespinRecovery<TResponse> : ResponseTransition<TResponse>
		where TResponse : SpinResponseEx
	{
		#region Constructors

		public GiftSpinRecoveryToRespinRecovery(BaseState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		#endregion

		#region Methods

		/// <summary>
		/// This test is the inverse of the free spin recovery test on IsGift; a response with a
		/// free spin count of 0 fails even when IsGift is set.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
			=> re.Response.IsCollapsing &&
               re.Response.FreeSpins.Count > 0 &&
               re.Response.FreeSpins.IsGift;

        #endregion
    }
}
