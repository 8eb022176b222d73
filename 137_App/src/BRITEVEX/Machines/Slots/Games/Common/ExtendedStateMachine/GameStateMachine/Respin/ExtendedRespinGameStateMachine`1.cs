// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin.ExtendedRespinGameStateMachine is used here but not held by this program.
// The respin state machine of the feature-manager machines: the feature-aware respin machine, made with the provider
// that tells which of the machine's features are available.
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.RespinsSlot;
using ReelsEngine.BaseGame.StateMachine;

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin
{
    public class ExtendedRespinGameStateMachine<T> : FeatureRespinGameStateMachine<T>
        where T : SpinResponseEx
    {
        protected readonly IFeatureAvailabilityByIdProvider FeatureAvailabilityByIdProvider;

        public ExtendedRespinGameStateMachine(Monosyne.Game game, Monosyne.IFramePulse pulse, ISpinRequestor<T> requester, IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider)
            : base(game, pulse, requester)
        {
            FeatureAvailabilityByIdProvider = featureAvailabilityByIdProvider;
        }
    }
}
