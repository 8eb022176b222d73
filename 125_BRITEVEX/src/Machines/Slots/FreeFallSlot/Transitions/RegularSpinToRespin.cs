/*
 * Takes a regular spin into the respin cycle whenever its response has at least one win line, then
 * sends the default make-request event.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot.Transitions
{
	using global::ReelsEngine.BaseGame.StateMachine;
	using Monosyne.Events;
	using Monosyne.Fsm;
	using global::ReelsEngine.BaseGame.StateMachine.Events;
	using global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
    using global::ReelsEngine.BaseGame.ReelNetAPI;

    public class RegularSpinToRespin<TResponse> : RepostResponseTransition<TResponse>
		where TResponse : SpinResponse
	{
		#region Constructors

		public RegularSpinToRespin(BaseState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		#endregion

		#region Methods

		/// <summary>
		/// A response with zero win lines fails, so a losing spin stays on the base path; a
		/// response with 1 win line already passes.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
			=> re.Response.WinLines.Count > 0;

		protected override void RepostEvent() => this.StateMachine.SendEvent(MakeRequestEvent.Default);

        #endregion
    }
}
