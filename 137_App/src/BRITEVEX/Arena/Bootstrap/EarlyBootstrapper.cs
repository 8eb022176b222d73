using System;
using System.Collections.Generic;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Shared.ApplicationLoading;
using SF.Common.Settings;

namespace BRITEVEX.Arena.Bootstrap
{
    /// <summary>
    /// The application's configuration as the early start reads it.
    /// </summary>
    public class AppConfig
    {
        public IEnumerable<IModuleBootstrapper> AdditionalModules { get; set; } = new IModuleBootstrapper[0];
    }

    /// <summary>
    /// The platform's part of the early start (crash handling, web view).
    /// </summary>
    public interface IEarlyInitializer
    {
        void Initialize(EarlyBootstrapper earlyBootstrapper);
    }

    /// <summary>
    /// Runs before any activity: sets up logging and the platform's early services, and keeps the
    /// application's settings and loading progress.
    /// </summary>
    public class EarlyBootstrapper
    {
        public const string LastLoginUserIdKey = "LastLoginUserId";

        private readonly IEarlyInitializer _earlyInitializer;
        private readonly Action _updateLogTargets;
        private readonly ApplicationSettingsProvider _settingsProvider;

        public EarlyBootstrapper(AppConfig appConfig, IEarlyInitializer earlyInitializer, Action updateLogTargets, ApplicationSettingsProvider settingsProvider)
        {
            AppConfig = appConfig;
            _earlyInitializer = earlyInitializer;
            _updateLogTargets = updateLogTargets;
            _settingsProvider = settingsProvider;
        }

        public AppConfig AppConfig { get; }

        public AppLoadingEventAggregator AppLoadingEventAggregator { get; } = new AppLoadingEventAggregator();

        public void Initialize()
        {
            _updateLogTargets();
            _earlyInitializer.Initialize(this);
            AppLoadingEventAggregator.UpdateLoadingProgress.Raise(ApplicationLoadingStep.Started);
        }

        public ApplicationSettingsProvider GetSettingsProvider() => _settingsProvider;

        public string GetLastLoginUserId() => _settingsProvider.GetString(LastLoginUserIdKey);
    }
}
