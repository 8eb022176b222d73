// Stand-in written from the program's callers: BRITEVEX.CommonViews.Splash.DynamicSplashSceneProvider is used here but not held by this program.

namespace BRITEVEX.CommonViews.Splash
{
    public partial class DynamicSplashSceneProvider
    {
        public DynamicSplashSceneProvider() { }
        public DynamicSplashSceneProvider(global::Monosyne.Game game, global::Core.Cache.CacheManager arg1, global::SF.Common.Settings.ApplicationSettingsProvider arg2) { }
        public virtual dynamic GetBackground() => default;
    }
}
