namespace BRITEVEX.Machines.Slots.FreeFallSlot.Transitions
{
	using global::ReelsEngine.BaseGame.StateMachine;
	using global::ReelsEngine.BaseGame.StateMachine.Events;
	using Monosyne.Fsm;
	using global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
	using BRITEVEX.Machines.Networking.Model;

	/// <summary>
	/// Moves from the end of free spins into respin recovery only when the response is still
	/// mid-collapse.
	/// </summary>
	public class EndFreeSpinToRespinRecovery<TResponse> : ResponseTransition<TResponse>
		where TResponse : SpinResponseEx
	{
		#region Constructors

		public EndFreeSpinToRespinRecovery(BaseState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		#endregion

		#region Methods

		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
			=> re.Response.IsCollapsing;

		#endregion
	}
}
