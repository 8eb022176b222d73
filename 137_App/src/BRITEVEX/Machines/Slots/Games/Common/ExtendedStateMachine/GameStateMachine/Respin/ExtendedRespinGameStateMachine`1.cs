// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin.ExtendedRespinGameStateMachine is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin
{
    using BRITEVEX.Machines.Slots.RespinsSlot.Transitions;
    public partial class ExtendedRespinGameStateMachine<T> : global::ReelsEngine.BaseGame.StateMachine.GameStateMachine<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx>
        where T : global::BRITEVEX.Machines.Networking.Model.SpinResponseEx
    {
        public ExtendedRespinGameStateMachine() { }
        public virtual dynamic BeginFreeSpins { get; set; }
        public virtual global::Monosyne.Fsm.BaseState BeginRespins { get; set; }
        public virtual dynamic BeginRespinsToRespins { get; set; }
        public virtual dynamic Bonus { get; set; }
        public virtual dynamic BonusRecovery { get; set; }
        protected virtual void CreateTransitions() { }
        protected virtual global::BRITEVEX.Machines.Slots.RespinsSlot.Transitions.StopToEndRespins<T> CreateStopToEndRespins() => new global::BRITEVEX.Machines.Slots.RespinsSlot.Transitions.StopToEndRespins<T>(EndOfRespins, ResponseHolder);
        public virtual dynamic EndFreeSpinToIdle { get; set; }
        public virtual dynamic EndOfRespins { get; set; }
        public virtual dynamic EndOfRespinsToBeginFreeSpin { get; set; }
        public virtual dynamic EndRespinsToEndFreeSpin { get; set; }
        public virtual dynamic EndRespinsToFreeSpin { get; set; }
        public virtual dynamic EndRespinsToIdle { get; set; }
        public ExtendedRespinGameStateMachine(global::Monosyne.Game game, global::Monosyne.IFramePulse pulse, dynamic requester, global::BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts.IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider) { }
        public virtual dynamic FreeSpinRecovery { get; set; }
        public virtual dynamic Idle { get; set; }
        public virtual dynamic ImmediatelyStopToStop { get; set; }
        public virtual dynamic InitToIdle { get; set; }
        public virtual dynamic InitToRespinsRecovery { get; set; }
        public virtual dynamic MakeRequest { get; set; }
        public virtual dynamic RegularSpinToIdle { get; set; }
        public virtual dynamic Respins { get; set; }
        public virtual dynamic RespinsRecovery { get; set; }
        public virtual dynamic RespinsRecoveryToRespin { get; set; }
        public virtual dynamic Stop { get; set; }
        public virtual dynamic StopToBeginRespins { get; set; }
    }
}
