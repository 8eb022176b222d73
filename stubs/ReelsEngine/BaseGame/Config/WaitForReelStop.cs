// Stand-in written from the program's callers: ReelsEngine.BaseGame.Config.WaitForReelStop is used here but not held by this program.

namespace ReelsEngine.BaseGame.Config
{
    public partial class WaitForReelStop
    {
        public WaitForReelStop() { }
        public WaitForReelStop(global::ReelsEngine.ReelEngine engine, int reelId) { }
    }
}
