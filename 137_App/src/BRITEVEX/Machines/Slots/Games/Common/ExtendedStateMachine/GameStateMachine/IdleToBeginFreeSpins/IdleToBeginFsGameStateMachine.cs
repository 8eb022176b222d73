// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins.IdleToBeginFsGameStateMachine
// is used here but not held by this program: the extended game state machine with a transition from Idle straight into the
// beginning of free spins.
using Monosyne;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins
{
    public class IdleToBeginFsGameStateMachine<T> : ExtendedGameStateMachine<T> where T : SpinResponseEx
    {
        public IdleToBeginFsGameStateMachine(Monosyne.Game game, IFramePulse pulse, ISpinRequestor<T> spinRequestor, IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider)
            : base(game, pulse, spinRequestor, featureAvailabilityByIdProvider)
        {
        }

        public IdleToBeginFreeSpin<T> IdleToBeginFreeSpin { get; private set; }

        protected override void CreateTransitions()
        {
            base.CreateTransitions();
            IdleToBeginFreeSpin = new IdleToBeginFreeSpin<T>(BeginFreeSpins, ResponseHolder);
            Idle?.AddTransition(IdleToBeginFreeSpin);
        }
    }
}
