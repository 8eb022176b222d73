// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins.IdleToBeginFreeSpin
// is used here but not held by this program: the transition from Idle straight into the beginning of free spins, fired by a
// response that begins them (machines narrow the test further).
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins
{
    public class IdleToBeginFreeSpin<T> : ResponseTransition<T> where T : SpinResponseEx
    {
        public IdleToBeginFreeSpin(BaseState targetState, ResponseHolder<T> responseHolder) : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<T> re)
        {
            return re.Response.FreeSpins.IsBegin;
        }
    }
}
