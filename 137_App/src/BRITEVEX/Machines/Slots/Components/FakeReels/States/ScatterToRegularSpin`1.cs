// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.States.ScatterToRegularSpin is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.States
{
    public partial class ScatterToRegularSpin<T> : global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra.ResponseTransition<T>
    {
        public ScatterToRegularSpin() { }
        public ScatterToRegularSpin(global::Monosyne.Fsm.BaseState targetState, dynamic responseHolder) : base(targetState, (object)responseHolder) { }
    }
}
