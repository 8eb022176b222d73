// Stand-in written from the program's callers: ReelsEngine.BaseGame.ReelNetAPI.WildActivator is used here but not held by this program.

namespace ReelsEngine.BaseGame.ReelNetAPI
{
    public partial class WildActivator
    {
        public static dynamic CycleAnimation { get; set; }
    }
}
