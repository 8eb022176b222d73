// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.States.MathUtils is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine.States
{
    public partial class MathUtils
    {
        public static double CompareTolerance { get; set; }
    }
}
