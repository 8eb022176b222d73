/*
 * Game subclass that runs rendering and event translation through SafeExceptionHandlerUtil, with
 * Restart as the recovery action. At construction it subscribes to loading progress. When the
 * ConfigLoaded step arrives it unsubscribes and adds a late hook to the container, so that
 * activating the dynamic config can change the restart-after-last-crash window.
 */
namespace BRITEVEX.CrashHandler
{
    using Arena;
    using Arena.Bootstrap;
    using AutofacExtensions;
    using Core.Events;
    using Monosyne.Ext;
    using Monosyne.Graphics;
    using Monosyne.Platform;
    using SF.Common;
    using Shared.ApplicationLoading;
    using XLog;

    public class SafeSlotomaniaGame : SlotomaniaGame
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SafeSlotomaniaGame));

        private readonly SubscriptionToken<ApplicationLoadingStep> _updateLoadingProgressToken;

        public SafeSlotomaniaGame(
            IPlatform platform, IApplicationExit applicationExit,
            BootstrapperBase bootstrapper, ModulesBootstrapper modulesBootstrapper, EarlyBootstrapper earlyBootstrapper)
            : base(platform, applicationExit, bootstrapper, modulesBootstrapper, earlyBootstrapper)
        {
            _updateLoadingProgressToken = earlyBootstrapper.AppLoadingEventAggregator.UpdateLoadingProgress.SubscribeWithToken(UpdateTimeToRestartTimeAfterCrash);
        }

        protected override void OnRenderFrame(RenderContext renderSupport)
        {
            SafeExceptionHandlerUtil.WrapMethod(() => base.OnRenderFrame(renderSupport), Restart);
        }

        protected override void OnTranslated(Monosyne.Events.Event e)
        {
            SafeExceptionHandlerUtil.WrapMethod(() => base.OnTranslated(e), Restart);
        }

        private void UpdateTimeToRestartTimeAfterCrash(ApplicationLoadingStep applicationLoadingStep)
        {
            Log.Trace($"UpdateTimeToRestartTimeAfterCrash, step - {applicationLoadingStep}");
            if (applicationLoadingStep == ApplicationLoadingStep.ConfigLoaded)
            {
                // Disposed right away so the hook is added only once, even if ConfigLoaded is
                // published again.
                _updateLoadingProgressToken.DisposeIfNotNull();
                var builder = new Autofac.ContainerBuilder();
                builder.OnLateRegisteredComponentActivating<DynamicConfig.IDynamicConfig>(e =>
                {
                    Log.Trace("Dynamic config loaded");
                    int timeInSec;
                    // If the key is missing or does not parse, the current window (15 minutes by
                    // default) stays in place.
                    if (e.Instance.TryGet("other:restart_after_last_crash_in_sec", out timeInSec))
                    {
                        Log.Trace($"ConfigConstants.Other_RestartAfterLastCrashInSec - {timeInSec}");
                        // Example: a value of 600 gives a 10-minute window.
                        SafeExceptionHandlerUtil.TimeForRestartAfterLastCrash = System.TimeSpan.FromSeconds(timeInSec);
                    }
                }
                );
                // Applies the new registration to the existing container instead of building a new
                // one.
                builder.Update(Bootstrapper.Container);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Also released here in case ConfigLoaded never arrived.
            _updateLoadingProgressToken.DisposeIfNotNull();
        }
    }
}
