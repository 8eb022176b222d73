// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.States.ScatterToRegularSpin is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.States
{
    public partial class ScatterToRegularSpin<T>
    {
        public ScatterToRegularSpin() { }
        public virtual bool ResponseEventTest(dynamic re) => default;
        public ScatterToRegularSpin(global::Monosyne.Fsm.BaseState targetState, dynamic responseHolder) { }
    }
}
