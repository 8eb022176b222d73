// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.States.ScatterToRegularSpin is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.States
{
    public partial class ScatterToRegularSpin<T> : global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T>
    {
        public ScatterToRegularSpin(global::Monosyne.Fsm.BaseState targetState, global::ReelsEngine.BaseGame.StateMachine.ResponseHolder<T> responseHolder) : base(targetState, responseHolder) { }
    }
}
