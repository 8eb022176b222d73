// Written from the program's callers: BRITEVEX.Machines.Games.Game469.Slot.GameStateMachine.VeniceJackpotExtendedGameStateMachine (machine 469's
// state machine) is used here but not held by this program: the feature-aware respin state machine, with respins entered from idle and
// from the bonus (as machine 502's adds them from idle): a respin series starts when none has passed yet and the next spin is a respin.
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using Monosyne;
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

namespace BRITEVEX.Machines.Games.Game469.Slot.GameStateMachine
{
    public class VeniceJackpotExtendedGameStateMachine<TResponse> : ExtendedRespinGameStateMachine<TResponse>
        where TResponse : SpinResponseEx
    {
        public VeniceJackpotExtendedGameStateMachine(Game game, IFramePulse pulse, ISpinRequestor<TResponse> spinRequestor,
            IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider)
            : base(game, pulse, spinRequestor, featureAvailabilityByIdProvider)
        {
        }

        public ResponseTransition<TResponse> IdleToBeginRespin { get; private set; }

        public ResponseTransition<TResponse> BonusToBeginRespin { get; private set; }

        protected override void CreateTransitions()
        {
            base.CreateTransitions();

            IdleToBeginRespin = new BeginRespinsTransition(BeginRespins, ResponseHolder);
            Idle.AddTransition(IdleToBeginRespin);

            BonusToBeginRespin = new BeginRespinsTransition(BeginRespins, ResponseHolder);
            Bonus.AddTransition(BonusToBeginRespin);
        }

        /// <summary>Into the first respin of a series: none passed yet and the next spin is a respin.</summary>
        private class BeginRespinsTransition : ResponseTransition<TResponse>
        {
            public BeginRespinsTransition(BaseState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
            {
            }

            protected override bool ResponseEventTest(ResponseEvent<TResponse> re) =>
                re.Response.Respin.RespinPassed == 0 && re.Response.Respin.NextSpinWillBeRespin;
        }
    }
}
