// Stand-in for the framework's app-store access (SF.Common.Env.IApplicationMarketplace): the store's name, whether the
// store has a newer version of the app than the one running, and opening the app's page in the store so the player can
// update. The device stand-in opens nothing; it counts the openings. The store has a newer version only when one is
// published there: the setting store:newer_version (a test sets it, GAME_SETTING_store_newer_version); none by default.
using Autofac;
using BRITEVEX.AutofacExtensions;
using SF.Common.Settings;
using XLog;

namespace SF.Common.Env
{
    public interface IApplicationMarketplace
    {
        string Name { get; }

        /// <summary>The store has a newer version of the app than the one running.</summary>
        bool IsNewerVersionAvailable { get; }

        void OpenUpdatePage();
    }

    public class ApplicationMarketplace : IApplicationMarketplace
    {
        public const string NewerVersionSetting = "store:newer_version";

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ApplicationMarketplace));

        private readonly ApplicationSettingsProvider _settings;

        public ApplicationMarketplace(ApplicationSettingsProvider settings)
        {
            _settings = settings;
        }

        public string Name => "store";

        public int UpdatePageOpenings { get; private set; }

        public bool IsNewerVersionAvailable => !string.IsNullOrEmpty(_settings.GetString(NewerVersionSetting));

        public void OpenUpdatePage()
        {
            UpdatePageOpenings++;
            Log.Info("Opening the app's update page in the store.");
        }
    }

    public class ApplicationMarketplaceModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.Register(c => new ApplicationMarketplace(c.ResolveOptional<ApplicationSettingsProvider>() ?? ApplicationSettingsProvider.FromProgramFolder()))
                .AsSelf().As<IApplicationMarketplace>().SingleInstance();
        }
    }
}
