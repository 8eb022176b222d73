// Stand-in written from the program's callers: ReelsEngine.BaseGame.Config.ConfigExtensions is used here but not held by this program.

namespace ReelsEngine.BaseGame.Config
{
    public static partial class ConfigExtensions
    {
        public static void Start(this global::ReelsEngine.IReelAnimationActivator self, global::ReelsEngine.ReelActivatorParameters parameters) { }
    }
}
