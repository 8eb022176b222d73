/*
 * Returns from a respin to the regular spin state on any response event; unlike the other respin
 * transitions, it keeps the base RepostEvent behaviour.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot.Transitions
{
	using global::ReelsEngine.BaseGame.ReelNetAPI;
	using Monosyne.Events;
	using global::ReelsEngine.BaseGame.StateMachine;
	using global::ReelsEngine.BaseGame.StateMachine.Events;
	using Monosyne.Fsm;
	using global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

	public class RespinToRegularSpin<TResponse> : RepostResponseTransition<TResponse>
		where TResponse : SpinResponse
	{
		#region Constructors

		public RespinToRegularSpin(BaseState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		#endregion

		#region Methods

		/// <summary>
		/// There is no condition on the response, so the free spin, gift and stop cases are not
		/// excluded here.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => true;

		#endregion
	}
}
