/*
 * Ends the respin cycle in the stopping state when free spins have just run out, when free spins
 * begin, or when the response is a bonus or scatter.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot.Transitions
{
	using global::ReelsEngine.BaseGame.StateMachine;
	using Monosyne.Events;
	using Monosyne.Fsm;
	using global::ReelsEngine.BaseGame.StateMachine.Events;
	using global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
	using global::ReelsEngine.BaseGame.ReelNetAPI;

    public class RespinToStop<TResponse> : RepostResponseTransition<TResponse>
		where TResponse : SpinResponse
	{
		#region Constructors

		public RespinToStop(BaseState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		#endregion

		#region Methods

		/// <summary>
		/// The first group needs a previous response with free spins and a current count of 0; for
		/// example, 1 left before and 0 now passes. The null check stops the group early when no
		/// previous response exists.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
            => (this.PreviousResponse is not null && this.PreviousResponse.FreeSpins.Count > 0 && re.Response.FreeSpins.Count == 0) ||
               re.Response.FreeSpins.IsBegin || re.Response.IsBonus || re.Response.IsScatter;

		#endregion
	}
}
