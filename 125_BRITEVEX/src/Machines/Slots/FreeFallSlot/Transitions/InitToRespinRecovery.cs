/*
 * Routes game start into respin recovery when the restored response is mid-collapse, with no free
 * spins and no bonus.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot.Transitions
{
	using global::ReelsEngine.BaseGame.StateMachine;
	using global::ReelsEngine.BaseGame.StateMachine.Events;
	using Monosyne.Fsm;
	using global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
	using BRITEVEX.Machines.Networking.Model;

	public class InitToRespinRecovery<TResponse> : ResponseTransition<TResponse>
		where TResponse : SpinResponseEx
	{
		#region Constructors

		public InitToRespinRecovery(BaseState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		#endregion

		#region Methods

		/// <summary>
		/// Responses with free spins or a bonus fail here; the free spin cases are handled from the
		/// free spin and gift spin recovery states.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
			=> re.Response.IsCollapsing && re.Response.FreeSpins.Count == 0 && !re.Response.IsBonus;

        #endregion
    }
}
