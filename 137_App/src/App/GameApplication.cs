using System;
using Android.App;
using Android.Runtime;
using BRITEVEX.Arena.Bootstrap;
using BRITEVEX.CrashHandler.CrashTracker.Config;
using BRITEVEX.XA.Common;
using SF.Common.Settings;
using XLog;

namespace BRITEVEX.App
{
    /// <summary>
    /// The application's configuration: the crash tracker's app secret comes from the settings.
    /// </summary>
    public class GameAppConfig : AppConfig, ICrashTrakerConfig
    {
        public GameAppConfig(ApplicationSettingsProvider settings)
        {
            AppSecret = settings.GetString("appcenter:app_secret") ?? string.Empty;
        }

        public string AppSecret { get; }
    }

    /// <summary>
    /// The app's Application: sets up the early bootstrapper with the Android early initializer.
    /// </summary>
    [Application(Label = "Game")]
    public class GameApplication : MainApplication
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(GameApplication));

        public GameApplication(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            Log.Info("Application.OnCreate");
            var settings = ApplicationSettingsProvider.FromProgramFolder();
            InitializeEarlyBootstrapper(updateTargets =>
                new EarlyBootstrapper(new GameAppConfig(settings), new AndroidEarlyInitializer(this), updateTargets, settings));
        }
    }
}
