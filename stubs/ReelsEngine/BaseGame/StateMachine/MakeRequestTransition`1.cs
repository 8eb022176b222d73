// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.MakeRequestTransition is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class MakeRequestTransition<T>
    {
        public MakeRequestTransition() { }
        public MakeRequestTransition(dynamic respin, dynamic spinRequestor, dynamic gameThreadEnvironment, dynamic responseHolder) { }
    }
}
