// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin.ExtendedRespinGameStateMachine
// is used here but not held by this program. The feature-aware respin state machine (its states and transitions are
// FeatureRespinGameStateMachine's), made with the
// feature-availability provider the machine's components hand it.

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin
{
    public partial class ExtendedRespinGameStateMachine<T> : global::BRITEVEX.Machines.Slots.RespinsSlot.FeatureRespinGameStateMachine<T>
        where T : global::BRITEVEX.Machines.Networking.Model.SpinResponseEx
    {
        public ExtendedRespinGameStateMachine(global::Monosyne.Game game, global::Monosyne.IFramePulse pulse, global::ReelsEngine.BaseGame.StateMachine.ISpinRequestor<T> requester, global::BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts.IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider)
            : base(game, pulse, requester)
        {
        }
    }
}
