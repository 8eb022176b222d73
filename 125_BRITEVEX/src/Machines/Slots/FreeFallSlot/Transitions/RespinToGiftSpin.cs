/*
 * Returns from a respin to the gift spin state when the response carries gift free spins, then
 * sends a new SpinEvent.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot.Transitions
{
	using global::ReelsEngine.BaseGame.ReelNetAPI;
	using Monosyne.Events;
	using Monosyne.Fsm;
	using global::ReelsEngine.BaseGame.StateMachine;
	using global::ReelsEngine.BaseGame.StateMachine.Events;
	using global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

	public class RespinToGiftSpin<TResponse> : RepostResponseTransition<TResponse>
		where TResponse : SpinResponse
	{
		#region Constructors

		public RespinToGiftSpin(BaseState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		#endregion

		#region Methods

		protected override void RepostEvent() => this.StateMachine.SendEvent(new SpinEvent());

		/// <summary>
		/// This test mirrors the RespinToFreeSpin test on IsGift, so a response with free spins
		/// passes at most one of the two.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
			=> re.Response.FreeSpins.Count > 0 && re.Response.FreeSpins.IsGift;

		#endregion
	}
}
