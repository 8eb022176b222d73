// Stand-in written from the program's callers: ReelsEngine.Scene.SceneExtensions is used here but not held by this program.

namespace ReelsEngine.Scene
{
    public static partial class SceneExtensions
    {
        public static string GetName(this global::ReelsEngine.IIconNameConvention self, int promoIconIndex, bool arg1) => default;
    }
}
