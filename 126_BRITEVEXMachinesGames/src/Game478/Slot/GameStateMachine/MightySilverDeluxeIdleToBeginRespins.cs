/*
 * Transition from Idle to the respins start state. It fires on the response that opens a respin
 * round: no respin has been played yet, and the next spin is flagged as a respin. For example,
 * RespinPassed 0 with NextSpinWillBeRespin true passes, while RespinPassed 1 or
 * NextSpinWillBeRespin false does not. It reads the same ResponseHolder passed to the base
 * transition.
 */
namespace BRITEVEX.Machines.Games.Game478.Slot.GameStateMachine
{
    using Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins;
    using Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
    using Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin.Transitions;
    using Monosyne.Fsm;
    using global::ReelsEngine.BaseGame.StateMachine;
    using global::ReelsEngine.BaseGame.StateMachine.Events;
    using global::ReelsEngine.BaseGame.StateMachine.Transitions.Common;
    using global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

    public class MightySilverDeluxeIdleToBeginRespins<TResponse> : ResponseTransition<TResponse> where TResponse : Networking.Model.SpinResponseEx
    {
        public MightySilverDeluxeIdleToBeginRespins(BaseState targetState, ResponseHolder<TResponse> responseHolder) 
                                                    : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return (re.Response.Respin.RespinPassed == 0) && (re.Response.Respin.NextSpinWillBeRespin);
        }
    }
}
