// Stand-in for the framework's dynamic splash (BRITEVEX.CommonViews.Splash.DynamicSplashSceneProvider): the splash background the
// server sent and the cache keeps, shown while a machine loads. No dynamic splash is downloaded in this program, so there is no
// background (the plain loading screen is shown); what it made is disposed with it.
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.CommonViews.Splash
{
    public class DynamicSplashSceneProvider : IDisposable
    {
        public DynamicSplashSceneProvider(global::Monosyne.Game game, global::Core.Cache.CacheManager cacheManager,
            global::SF.Common.Settings.ApplicationSettingsProvider settingsProvider)
        {
        }

        public AbstractNode GetBackground() => null;

        public void Dispose()
        {
        }
    }
}
