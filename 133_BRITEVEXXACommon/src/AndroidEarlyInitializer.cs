/*
 * Starts the Android crash handler and related early services during the first bootstrap phase.
 * Initialize hands crash-handler setup to the thread pool without waiting for it, hooks
 * authentication updates so crash reports carry the user's contact info, and sets up the web view
 * on the calling thread. The crash handler gets a crash-report directory, a last-login user id
 * lookup and an app secret picked from settings and the app config.
 */
using System.Threading.Tasks;
using Android.Content;
using SF.Common.Env;
using SF.Common.Settings;
using BRITEVEX.Arena;
using BRITEVEX.Arena.Bootstrap;
using BRITEVEX.Arena.PathHelper;
using BRITEVEX.CrashHandler.CrashTracker.Config;
using BRITEVEX.Shared.Login;
using Core.Http;

//noinspection BadPackageFileName
namespace BRITEVEX.XA.Common
{
    public class AndroidEarlyInitializer : IEarlyInitializer
    {
        private readonly MainApplication _app;

        public PlatformType Platform => PlatformType.Android;
        public CrashHandlerInitializer CrashHandlerInitializer { get; } = new CrashHandlerInitializer();

        public AndroidEarlyInitializer(MainApplication app)
        {
            _app = app;
        }

        public void Initialize(EarlyBootstrapper earlyBootstrapper)
        {
            // The task is not awaited, so Initialize returns before the crash handler is ready,
            // and GetAppSecret runs on a pool thread.
            Task.Run(() => { CrashHandlerInitializer.Initialize(InitializeAndroidCrashHandler); });

            AuthenticationExternalDataUpdater.AuthenticationDataReceived += AndroidCrashHandlerNew.UpdateCrashCollectorContactInfo;

            AndroidWebdView.Initialize();
        }

        private string GetAppSecret()
        {
            ApplicationSettingsProvider settingsProvider = _app.EarlyBootstrapper.GetSettingsProvider();
            var useRegular = settingsProvider.GetProperty<bool>("UseRegularAppSecret");
            // An absent setting has no value and falls through to the FTUE check, the same as an
            // explicit false.
            if (useRegular.HasValue && useRegular.Value)
            {
                return(_app.EarlyBootstrapper.AppConfig as ICrashTrakerConfig).AppSecret;
            }
            else
            {
                // The FTUE secret is used only when the config implements ICrashTrackerFtueConfig;
                // otherwise the regular secret is used.
                if (_app.EarlyBootstrapper.AppConfig is ICrashTrackerFtueConfig)
                {
                    return(_app.EarlyBootstrapper.AppConfig as ICrashTrackerFtueConfig).AppSecretFTUE;
                }
                else
                {
                    return(_app.EarlyBootstrapper.AppConfig as ICrashTrakerConfig).AppSecret;
                }
            }
        }

        private void InitializeAndroidCrashHandler()
        {
            AndroidCrashHandlerNew.Initialize(_app.ApplicationContext, GamePathHelper.GetCrashReportsDirectory,
                _app.EarlyBootstrapper.GetLastLoginUserId, GetAppSecret());
        }
    }
}
