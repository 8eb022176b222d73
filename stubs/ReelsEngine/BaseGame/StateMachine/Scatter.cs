// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.Scatter is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class Scatter
    {
        public static void AddTransition(dynamic scatterToBeginRespins) { }
    }
}
