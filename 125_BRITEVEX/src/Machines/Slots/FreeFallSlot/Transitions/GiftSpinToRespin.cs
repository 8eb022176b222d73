/*
 * Moves a gift spin into the respin cycle when the new spin wins and the previous response had
 * gift free spins. It then sends the default make-request event.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot.Transitions
{
	using global::ReelsEngine.BaseGame.ReelNetAPI;
	using Monosyne.Events;
	using Monosyne.Fsm;
	using global::ReelsEngine.BaseGame.StateMachine;
	using global::ReelsEngine.BaseGame.StateMachine.Events;
	using global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

	public class GiftSpinToRespin<TResponse> : RepostResponseTransition<TResponse>
		where TResponse : SpinResponse
	{
		#region Constructors

		public GiftSpinToRespin(BaseState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		#endregion

		#region Methods

		protected override void RepostEvent() => this.StateMachine.SendEvent(MakeRequestEvent.Default);

		/// <summary>
		/// The chain is the same as in the free spin version, except that IsGift must be true.
		/// &amp;&amp; stops before the free spin checks when there is no previous response, so the
		/// first spin after start fails without dereferencing it.
		/// </summary>
		public override bool EventTest(Event e)
			=> e is SpinEvent && 
			   this.CurrentResponse.WinLines.Count > 0 && 
			   this.PreviousResponse is not null && 
			   this.PreviousResponse.FreeSpins.Count > 0 &&
			   this.PreviousResponse.FreeSpins.IsGift;

		/// <summary>
		/// No condition is added for the response event.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => true;

		#endregion
	}
}
