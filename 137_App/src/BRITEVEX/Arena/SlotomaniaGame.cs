using System;
using Autofac;
using BRITEVEX.Arena.Bootstrap;
using BRITEVEX.Shared.ApplicationLoading;
using Core.Events;
using Monosyne;
using Monosyne.Platform;
using Monosyne.Scene.V3;
using SF.Common;
using XLog;

namespace BRITEVEX.Arena
{
    /// <summary>
    /// The game's own events: launched, and the app going to the background and back.
    /// </summary>
    public class GameEventAggregator : IDisposable
    {
        public EventSource Launched { get; } = new EventSource();
        public EventSource AppPaused { get; } = new EventSource();
        public EventSource AppResumed { get; } = new EventSource();

        public void Dispose()
        {
            Launched.Dispose();
            AppPaused.Dispose();
            AppResumed.Dispose();
        }
    }

    /// <summary>
    /// The game: on launch it builds the container from the bootstrappers, then announces itself
    /// launched; deep links are handed to it while it runs.
    /// </summary>
    public class SlotomaniaGame : Game
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotomaniaGame));

        private readonly IApplicationExit _applicationExit;
        private readonly ModulesBootstrapper _modulesBootstrapper;
        private readonly EarlyBootstrapper _earlyBootstrapper;

        public SlotomaniaGame(
            IPlatform platform, IApplicationExit applicationExit,
            BootstrapperBase bootstrapper, ModulesBootstrapper modulesBootstrapper, EarlyBootstrapper earlyBootstrapper)
            : base(platform)
        {
            _applicationExit = applicationExit;
            Bootstrapper = bootstrapper;
            _modulesBootstrapper = modulesBootstrapper;
            _earlyBootstrapper = earlyBootstrapper;
            RootCanvas = new ContainerNode(this) { Id = "Root" };
            RootCanvas.Initialize();
            Log.Info("Game created");
        }

        public GameEventAggregator EventAggregator { get; } = new GameEventAggregator();

        public BootstrapperBase Bootstrapper { get; }

        /// <summary>The game's root canvas: the screens the start shows (the login screen, then the signed-in screen's view) are its children.</summary>
        public ContainerNode RootCanvas { get; }

        protected override void OnLaunched()
        {
            _modulesBootstrapper.Initialize();
            Bootstrapper.Build(this, _modulesBootstrapper, _earlyBootstrapper);
            _earlyBootstrapper.AppLoadingEventAggregator.UpdateLoadingProgress.Raise(ApplicationLoadingStep.ConfigLoaded);
            Log.Info("Game launched");
            _earlyBootstrapper.AppLoadingEventAggregator.UpdateLoadingProgress.Raise(ApplicationLoadingStep.Launched);
            EventAggregator.Launched.Raise();
        }

        public void HandleDeeplink(string deeplink)
        {
            Log.Info($"HandleDeeplink: {deeplink}");
        }

        /// <summary>Rebuilds the game's services after a handled crash and launches again.</summary>
        public void Restart()
        {
            Log.Warn("Restarting the game");
            Bootstrapper.Container?.Dispose();
            Launch();
        }

        public void Destroy()
        {
            Log.Info("Game destroyed");
            Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && GameState != GameState.Destroyed)
            {
                Bootstrapper.Container?.Dispose();
                EventAggregator.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
