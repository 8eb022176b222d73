/*
 * Leaves respin recovery for BeginRespin on any response event, then sends the default
 * make-request event, so recovery continues through the normal respin cycle.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot.Transitions
{
	using global::ReelsEngine.BaseGame.ReelNetAPI;
	using Monosyne.Events;
	using global::ReelsEngine.BaseGame.StateMachine;
	using global::ReelsEngine.BaseGame.StateMachine.Events;
	using Monosyne.Fsm;
	using global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

	public class RespinRecoveryToRespin<TResponse> : RepostResponseTransition<TResponse>
		where TResponse : SpinResponse
	{
		#region Constructors

		public RespinRecoveryToRespin(BaseState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		#endregion

		#region Methods

		protected override void RepostEvent() => this.StateMachine.SendEvent(MakeRequestEvent.Default);

		/// <summary>
		/// There is no response condition, because the entry tests into RespinRecovery already
		/// require a collapsing response.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => true;

		#endregion
	}
}
