/*
 * Extends the respin game state machine with three response-driven transitions. Two of them lead
 * from Idle, one into free spins and one into respins. The third leads from Bonus into respins.
 * The base transitions are created first, and then these are appended to the Idle and Bonus
 * states. Every new transition shares the machine's ResponseHolder, so all of them test the same
 * current spin response. The transitions are exposed through privately set properties, which makes
 * them available only after CreateTransitions has run.
 */
using Monosyne;
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;

namespace BRITEVEX.Machines.Games.Game480.Slot.GameStateMachine
{
    public class CashSquadExtendedGameStateMachine<TResponse> : ExtendedRespinGameStateMachine<TResponse>
        where TResponse : SpinResponseEx
    {
        public IdleToBeginFreeSpin<TResponse> IdleToBeginFreeSpin { get; private set; }
        public CashSquadIdleToRespins<TResponse> IdleToBeginRespin { get; private set; }
        public CashSquadBonusToBeginRespin<TResponse> BonusToBeginRespin { get; private set; }

        public CashSquadExtendedGameStateMachine(Game game, IFramePulse pulse, ISpinRequestor<TResponse> spinRequestor, IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider)
            : base(game, pulse, spinRequestor, featureAvailabilityByIdProvider)
        {
        }

        protected override void CreateTransitions()
        {
            // Base transitions are set up before these are appended, so the base ones sit on Idle
            // and Bonus ahead of the new ones.
            base.CreateTransitions();

            IdleToBeginFreeSpin = CreateIdleToBeginFreeSpin();
            Idle.AddTransition(IdleToBeginFreeSpin);

            // Idle ends up with two response transitions. The free-spin one is added before the
            // respin one.
            IdleToBeginRespin = CreateIdleToBeginRespin();
            Idle.AddTransition(IdleToBeginRespin);

            // Bonus reuses the BeginRespins target, so both Idle and Bonus can enter the same
            // respin start state.
            BonusToBeginRespin = CreateBonusToBeginRespinTransition();
            Bonus.AddTransition(BonusToBeginRespin);
        }

        private IdleToBeginFreeSpin<TResponse> CreateIdleToBeginFreeSpin()
        {
            return new IdleToBeginFreeSpin<TResponse>(BeginFreeSpins, ResponseHolder);
        }

        private CashSquadIdleToRespins<TResponse> CreateIdleToBeginRespin()
        {
            return new CashSquadIdleToRespins<TResponse>(BeginRespins, ResponseHolder);
        }

        private CashSquadBonusToBeginRespin<TResponse> CreateBonusToBeginRespinTransition()
        {
            return new CashSquadBonusToBeginRespin<TResponse>(BeginRespins, ResponseHolder);
        }
    }
}
