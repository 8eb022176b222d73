// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.GameStateMachine is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class GameStateMachine<T>
    {
        public GameStateMachine() { }
        public virtual global::Monosyne.Fsm.BaseState BeginFreeSpins { get; set; }
        public virtual dynamic BeginGiftSpins { get; set; }
        public virtual dynamic BeginMakeRequest { get; set; }
        public virtual dynamic Bonus { get; set; }
        public virtual dynamic BonusRecovery { get; set; }
        public virtual dynamic BonusToBeginGiftSpin { get; set; }
        public virtual dynamic BonusToFreeSpin { get; set; }
        public virtual dynamic BonusToGiftSpin { get; set; }
        public virtual global::Monosyne.Fsm.AbstractTransition BonusToIdle { get; set; }
        protected virtual void CreateStates() { }
        protected virtual void CreateTransitions() { }
        protected virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.StopToBeginFreeSpin<T> CreateStopToBeginFreeSpinTransition() => new global::ReelsEngine.BaseGame.StateMachine.Transitions.StopToBeginFreeSpin<T>(BeginFreeSpins, ResponseHolder);
        protected virtual global::BRITEVEX.Machines.Slots.Components.FakeReels.States.ScatterToRegularSpin<T> CreateScatterToRegularSpinTransition() => new global::BRITEVEX.Machines.Slots.Components.FakeReels.States.ScatterToRegularSpin<T>(RegularSpin, ResponseHolder);
        protected virtual global::ReelsEngine.BaseGame.StateMachine.MakeRequestToStopScatter<T> CreateMakeRequestToStopScatterTransition() => new global::ReelsEngine.BaseGame.StateMachine.MakeRequestToStopScatter<T>(Stopping, ResponseHolder);
        protected virtual global::ReelsEngine.BaseGame.StateMachine.StopToScatter<T> CreateStopToScatterTransition() => new global::ReelsEngine.BaseGame.StateMachine.StopToScatter<T>(Scatter, ResponseHolder);
        protected virtual global::ReelsEngine.BaseGame.StateMachine.MakeRequestToStopRegularSpin<T> CreateMakeRequestToStopRegularSpinTransition() => new global::ReelsEngine.BaseGame.StateMachine.MakeRequestToStopRegularSpin<T>(Stopping, ResponseHolder);
        protected virtual global::ReelsEngine.BaseGame.StateMachine.StopToRegularSpin<T> CreateStopToRegularSpinTransition() => new global::ReelsEngine.BaseGame.StateMachine.StopToRegularSpin<T>(RegularSpin, ResponseHolder);
        protected virtual global::ReelsEngine.BaseGame.StateMachine.MakeRequestToStopFreeSpin<T> CreateMakeRequestToStopFreeSpinTransition() => new global::ReelsEngine.BaseGame.StateMachine.MakeRequestToStopFreeSpin<T>(Stopping, ResponseHolder);
        public virtual void Dispose() { }
        public virtual void DoSpin() { }
        public virtual void DoStart(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse) { }
        public virtual void DoStop() { }
        public virtual dynamic EndFreeSpinToIdle { get; set; }
        public virtual global::Monosyne.Fsm.BaseState EndOfFreeSpins { get; set; }
        public virtual void EnterToInitState(global::BRITEVEX.Machines.Networking.Model.StartGameResponseEx response) { }
        public virtual global::Monosyne.Fsm.BaseState FreeSpin { get; set; }
        public virtual dynamic FreeSpinRecovery { get; set; }
        public virtual dynamic FreeSpinRecoveryToFreeSpin { get; set; }
        public virtual dynamic FreeSpinToMakeRequest { get; set; }
        public virtual dynamic Game { get; set; }
        public GameStateMachine(global::Monosyne.Game game, global::Monosyne.IFramePulse pulse, dynamic spinRequestor) { }
        public virtual global::Monosyne.Fsm.BaseState GiftSpin { get; set; }
        public virtual dynamic GiftSpinRecovery { get; set; }
        public virtual dynamic GiftSpinToMakeRequest { get; set; }
        public virtual global::Monosyne.Fsm.BaseState Idle { get; set; }
        public virtual global::Monosyne.Fsm.AbstractTransition IdleToMakeRequest { get; set; }
        public virtual dynamic ImmediatelyStop { get; set; }
        public virtual dynamic ImmediatelyStopToStop { get; set; }
        public virtual dynamic InitGame { get; set; }
        public virtual dynamic InitToBonusRecovery { get; set; }
        public virtual dynamic InitToFreeSpinRecovery { get; set; }
        public virtual dynamic InitToGiftSpinRecovery { get; set; }
        public virtual dynamic InitToIdle { get; set; }
        public virtual dynamic InitToScatter { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.States.ResponseState<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx> MakeRequest { get; set; }
        public virtual dynamic MakeRequestToBonus { get; set; }
        public virtual dynamic MakeRequestToStopBeginFreeSpin { get; set; }
        public virtual dynamic MakeRequestToStopGift { get; set; }
        public virtual dynamic MakeRequestToStopRegularSpin { get; set; }
        public virtual global::Monosyne.Fsm.BaseState RegularSpin { get; set; }
        public virtual dynamic RegularSpinToIdle { get; set; }
        public virtual dynamic ResponseHolder { get; set; }
        public virtual void Resume() { }
        public virtual global::Monosyne.Fsm.BaseState Scatter { get; set; }
        public virtual dynamic ScatterToBeginFreeSpin { get; set; }
        public virtual dynamic SpinRequestor { get; set; }
        public virtual dynamic Stm { get; set; }
        public virtual dynamic Stop { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx> StopToBeginFreeSpin { get; set; }
        public virtual dynamic StopToBeginGiftSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx> StopToBonus { get; set; }
        public virtual dynamic StopToEndFreeSpin { get; set; }
        public virtual dynamic StopToEndGiftFreeSpin { get; set; }
        public virtual dynamic StopToFreeSpin { get; set; }
        public virtual dynamic StopToGiftSpin { get; set; }
        public virtual dynamic StopToRegularSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx> StopToScatter { get; set; }
        public virtual global::Monosyne.Fsm.BaseState Stopping { get; set; }
        public virtual void ToBonus() { }
    }
}
