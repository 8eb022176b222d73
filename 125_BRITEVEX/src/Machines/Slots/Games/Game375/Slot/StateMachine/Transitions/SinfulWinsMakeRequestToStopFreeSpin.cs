/*
 * Free-spin stop request transition. It fires only when the base test passes and
 * FeatureRespinDetectorCommand reports no respin in the response. A response that still carries a
 * respin does not trigger the stop request.
 */
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Game375.Slot.StateMachine.Transitions
{
    class SinfulWinsMakeRequestToStopFreeSpin<TResponse> : MakeRequestToStopFreeSpin<TResponse> where TResponse : SpinResponseEx
    {
        public SinfulWinsMakeRequestToStopFreeSpin(BaseState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
        { }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return base.ResponseEventTest(re) && !new FeatureRespinDetectorCommand(re.Response).GetCommandResult<bool>();
        }
    }
}
