/*
 * Moves a free spin into the respin cycle when the new spin wins and the spin before it was a
 * regular, non-gift free spin. It then sends the default make-request event.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot.Transitions
{
	using global::ReelsEngine.BaseGame.ReelNetAPI;
	using Monosyne.Events;
	using Monosyne.Fsm;
	using global::ReelsEngine.BaseGame.StateMachine;
	using global::ReelsEngine.BaseGame.StateMachine.Events;
	using global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

	public class FreeSpinToRespin<TResponse> : RepostResponseTransition<TResponse>
		where TResponse : SpinResponse
	{
		#region Constructors

		public FreeSpinToRespin(BaseState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		#endregion

		#region Methods

		protected override void RepostEvent() => this.StateMachine.SendEvent(MakeRequestEvent.Default);

		/// <summary>
		/// The null check comes before the free spin checks, and &amp;&amp; stops there, so a first
		/// spin with no previous response never dereferences it. For example, 2 win lines after a
		/// previous response with 5 non-gift free spins passes.
		/// </summary>
		public override bool EventTest(Event e)
			=> e is SpinEvent && 
			   this.CurrentResponse.WinLines.Count > 0 && 
			   this.PreviousResponse is not null && 
			   this.PreviousResponse.FreeSpins.Count > 0 &&
			   !this.PreviousResponse.FreeSpins.IsGift;

		/// <summary>
		/// ResponseEventTest adds no condition of its own; the conditions live in EventTest.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => true;

		#endregion
	}
}
