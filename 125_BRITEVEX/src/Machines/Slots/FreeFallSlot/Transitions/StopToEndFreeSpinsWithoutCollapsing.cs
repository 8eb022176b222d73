/*
 * Moves from stop to the end of free spins once free spins have run out and the response has no
 * bonus, scatter or collapse.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot.Transitions
{
	using global::ReelsEngine.BaseGame.StateMachine;
	using global::ReelsEngine.BaseGame.StateMachine.Events;
	using Monosyne.Fsm;
	using global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
	using BRITEVEX.Machines.Networking.Model;

	public class StopToEndFreeSpinsWithoutCollapsing<TResponse> : ResponseTransition<TResponse>
		where TResponse : SpinResponseEx
	{
		#region Constructors

		public StopToEndFreeSpinsWithoutCollapsing(BaseState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		#endregion

		#region Methods

		/// <summary>
		/// Every condition must hold; for example, previous free spins 1, current 0 and not
		/// collapsing passes, while a collapsing response fails, as does one that still has free
		/// spins.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
			=> !re.Response.IsBonus && !re.Response.IsScatter && !re.Response.IsCollapsing &&
			   re.Response.FreeSpins.Count == 0 && this.PreviousResponse.FreeSpins.Count > 0;

		#endregion
	}
}
