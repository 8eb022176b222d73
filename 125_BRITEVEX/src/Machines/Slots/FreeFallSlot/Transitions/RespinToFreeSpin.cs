/*
 * Returns from a respin to the free spin state when the response carries non-gift free spins, then
 * sends a new SpinEvent rather than a make-request event.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot.Transitions
{
	using global::ReelsEngine.BaseGame.ReelNetAPI;
	using Monosyne.Events;
	using Monosyne.Fsm;
	using global::ReelsEngine.BaseGame.StateMachine;
	using global::ReelsEngine.BaseGame.StateMachine.Events;
	using global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

	public class RespinToFreeSpin<TResponse> : RepostResponseTransition<TResponse>
		where TResponse : SpinResponse
	{
		#region Constructors

		public RespinToFreeSpin(BaseState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		#endregion

		#region Methods

		protected override void RepostEvent() => this.StateMachine.SendEvent(new SpinEvent());

		/// <summary>
		/// A free spin count of 0 fails, and so does a set gift flag; the gift case belongs to
		/// RespinToGiftSpin.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
			=> re.Response.FreeSpins.Count > 0 && !re.Response.FreeSpins.IsGift;

		#endregion
	}
}
