// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.IdleToBeginFreeSpin is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class IdleToBeginFreeSpin<T>
    {
        public IdleToBeginFreeSpin() { }
        public IdleToBeginFreeSpin(global::Monosyne.Fsm.BaseState beginFreeSpins, dynamic responseHolder) { }
        protected virtual bool ResponseEventTest(global::ReelsEngine.BaseGame.StateMachine.ResponseEvent<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx> re) => default;
    }
}
