/*
 * Defines the response-driven transition that moves from Idle to the respin start state when a
 * spin response opens a new respin run.
 */
namespace BRITEVEX.Machines.Games.Game493.GameStateMachine
{
    using global::ReelsEngine.BaseGame.StateMachine;
    using global::ReelsEngine.BaseGame.StateMachine.Events;
    using global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
    using Machines.Networking.Model;

    public class GrizzlyKingIdleToRespins<TResponse> : ResponseTransition<TResponse>
    where TResponse : SpinResponseEx
    {
        public GrizzlyKingIdleToRespins(
            Monosyne.Fsm.BaseState targetState,
            ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // Fires only on the first response of a run: RespinPassed 0 with NextSpinWillBeRespin
            // true passes, while RespinPassed 2 with a further respin does not.
            return re.Response.Respin.RespinPassed == 0 && re.Response.Respin.NextSpinWillBeRespin;
        }
    }
}
