namespace BRITEVEX.Machines.Slots.FreeFallSlot.Transitions
{
	using global::ReelsEngine.BaseGame.StateMachine;
	using global::ReelsEngine.BaseGame.StateMachine.Events;
	using Monosyne.Fsm;
	using global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
	using global::ReelsEngine.BaseGame.ReelNetAPI;

	/// <summary>
	/// Moves from the end of free spins into respin recovery for any response, with no condition on
	/// its contents.
	/// </summary>
	public class EndFreeSpinToRespinRecovery<TResponse> : ResponseTransition<TResponse>
		where TResponse : SpinResponse
	{
		#region Constructors

		public EndFreeSpinToRespinRecovery(BaseState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		#endregion

		#region Methods

		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
			=> true;

		#endregion
	}
}
