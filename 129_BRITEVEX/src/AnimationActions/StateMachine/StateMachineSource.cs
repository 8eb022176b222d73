/*
 * Delegate type for a parameterless factory that returns a Monosyne Fsm BaseState.
 */
namespace BRITEVEX.AnimationActions.StateMachine
{
	using Monosyne.Fsm;

	public delegate BaseState StateMachineSource();
}
