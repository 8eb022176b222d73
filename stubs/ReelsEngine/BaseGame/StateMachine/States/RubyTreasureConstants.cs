// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.States.RubyTreasureConstants is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine.States
{
    public partial class RubyTreasureConstants
    {
        public static dynamic FreeSpinsWildReelsIndexesMapping { get; set; }
    }
}
