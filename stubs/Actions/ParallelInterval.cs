// Stand-in written from the program's callers: Actions.ParallelInterval is used here but not held by this program.

namespace Actions
{
    public partial class ParallelInterval
    {
        public ParallelInterval() { }
        public ParallelInterval(dynamic arg0, global::BRITEVEX.AnimationActions.StateMachine.ChangeStateAction arg1) { }
    }
}
