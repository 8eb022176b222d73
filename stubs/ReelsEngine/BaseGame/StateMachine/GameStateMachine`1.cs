// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.GameStateMachine is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class GameStateMachine<T>
    {
        public GameStateMachine() { }
        public virtual global::ReelsEngine.BaseGame.StateMachine.States.ResponseState<T> BeginFreeSpins { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.States.ResponseState<T> BeginGiftSpins { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.States.ResponseState<T> BeginMakeRequest { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.States.ResponseState<T> Bonus { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.States.ResponseState<T> BonusRecovery { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> BonusToBeginGiftSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> BonusToFreeSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> BonusToBeginFreeSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> MakeRequestToStopFreeSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> MakeRequestToStopBonus { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> MakeRequestToStopScatter { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> BonusToScatter { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> BeginFreeSpinToFreeSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.MakeRequestToStopBeginGift<T> MakeRequestToStopBeginGift { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> BonusToGiftSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.BonusToIdle<T> BonusToIdle { get; set; }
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
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> EndFreeSpinToIdle { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.States.ResponseState<T> EndOfFreeSpins { get; set; }
        public virtual void EnterToInitState(global::BRITEVEX.Machines.Networking.Model.StartGameResponseEx response) { }
        public virtual global::ReelsEngine.BaseGame.StateMachine.States.ResponseState<T> FreeSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.States.ResponseState<T> FreeSpinRecovery { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> FreeSpinRecoveryToFreeSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> FreeSpinToMakeRequest { get; set; }
        public virtual dynamic Game { get; set; }
        public GameStateMachine(global::Monosyne.Game game, global::Monosyne.IFramePulse pulse, dynamic spinRequestor) { }
        public virtual global::ReelsEngine.BaseGame.StateMachine.States.ResponseState<T> GiftSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.States.ResponseState<T> GiftSpinRecovery { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> GiftSpinToMakeRequest { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.States.ResponseState<T> Idle { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> IdleToMakeRequest { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.States.ResponseState<T> ImmediatelyStop { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> ImmediatelyStopToStop { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.States.ResponseState<T> InitGame { get; set; }
        public virtual global::BRITEVEX.Utils.Extensions.InitToBonusRecovery<T> InitToBonusRecovery { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.InitToFreeSpinRecovery<T> InitToFreeSpinRecovery { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> InitToGiftSpinRecovery { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> InitToIdle { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> InitToScatter { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.States.MakeRequest<T> MakeRequest { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> MakeRequestToBonus { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> MakeRequestToStopBeginFreeSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> MakeRequestToStopGift { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> MakeRequestToStopRegularSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.States.ResponseState<T> RegularSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> RegularSpinToIdle { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.ResponseHolder<T> ResponseHolder { get; set; }
        public virtual void Resume() { }
        public virtual global::ReelsEngine.BaseGame.StateMachine.States.ResponseState<T> Scatter { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> ScatterToBeginFreeSpin { get; set; }
        public virtual dynamic SpinRequestor { get; set; }
        public virtual global::Monosyne.Fsm.BaseState Stm { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.States.ResponseState<T> Stop { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.StopToBeginFreeSpin<T> StopToBeginFreeSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> StopToBeginGiftSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> StopToBonus { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.StopToEndFreeSpin<T> StopToEndFreeSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.StopToEndGiftFreeSpin<T> StopToEndGiftFreeSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> StopToFreeSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> StopToGiftSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> StopToRegularSpin { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T> StopToScatter { get; set; }
        public virtual global::ReelsEngine.BaseGame.StateMachine.States.ResponseState<T> Stopping { get; set; }
        public virtual void ToBonus() { }
    }
}
