/*
 * Starts the hunt feature and builds its controller tree. XHuntFeatureStarter names the feature
 * only by its string id and builds XHuntMonitoringController as the root with the view context. On
 * initialize that root adds a widget controller and a preloading controller as children, and
 * builds the reward notification root, which it disposes on dispose. The preloading controller
 * waits one second after start and then runs the active-chase asset preload, ignoring failures.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Monosyne;
using Monosyne.Threading;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Time;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.XHunt.Bootstrap.Command;
using BRITEVEX.XHunt.Common.Command;
using BRITEVEX.XHunt.RewardNotification.Common.Builder;
using BRITEVEX.XHunt.Widget.Bootstrap;
using BRITEVEX.XHunt.Widget.View;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.XHunt.Bootstrap
{
    public class XHuntFeatureStarter : FeatureModuleStarterBase
    {
        public XHuntFeatureStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        /// <summary>
        /// Empty, because the feature is identified only through FeaturesString.
        /// </summary>
        public override IEnumerable<GameFeature> Features => Array.Empty<GameFeature>();

        public override IEnumerable<GameFeatureString> FeaturesString => new[] { GameFeatureString.XHunt };

        protected override string FeatureName => "XHunt";

        protected override ControllerBase BuildRootController(
            IControllerFactory controllerFactory,
            IViewContext viewContext)
        {
            // The view context is attached only to this root. The child controllers in the
            // monitoring controller are built without one.
            return controllerFactory.CreateEx<XHuntMonitoringController>()
                .WithContext(viewContext)
                .Build();
        }
    }

    internal class XHuntMonitoringController : ControllerBase
    {
        private readonly IXHuntRewardNotificationBuilder _rewardNotificationBuilder;
        private readonly IControllerFactory _controllerFactory;
        /// <summary>
        /// Handle returned by the reward notification builder. It is null before
        /// AddRewardNotification runs and after disposal.
        /// </summary>
        private IDisposable _rewardNotificationRoot;

        public XHuntMonitoringController(
            IControllerFactory controllerFactory,
            IXHuntRewardNotificationBuilder rewardNotificationBuilder)
        {
            _rewardNotificationBuilder = rewardNotificationBuilder;
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {
            var widgetController = _controllerFactory.CreateEx<XHuntWidgetController>().Build();
            AddController(widgetController);

            var preloadController = _controllerFactory.CreateEx<XHuntPreloadingController>().Build();
            AddController(preloadController);

            // The reward notification is built after both child controllers have been added.
            AddRewardNotification();
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            DisposeRewardNotification();
        }

        private void DisposeRewardNotification()
        {
            // The null check and reset make a second dispose call do nothing.
            if (_rewardNotificationRoot != null)
            {
                _rewardNotificationRoot.Dispose();
                _rewardNotificationRoot = null;
            }
        }

        private void AddRewardNotification()
        {
            _rewardNotificationRoot = _rewardNotificationBuilder.Build();
        }
    }

    internal class XHuntPreloadingController : ControllerBase
    {
        private readonly IDelayWrapper _delayWrapper;
        private readonly IPreloadActiveChaseArenaAssetsCommand _preloadActiveChaseArenaAssetsCommand;

        /// <summary>
        /// Wait in milliseconds between start and preload, so 1000 is one second.
        /// </summary>
        private const int PreloadDelayMs = 1000;

        public XHuntPreloadingController(
            IDelayWrapper delayWrapper,
            IPreloadActiveChaseArenaAssetsCommand preloadActiveChaseArenaAssetsCommand)
        {
            _delayWrapper = delayWrapper;
            _preloadActiveChaseArenaAssetsCommand = preloadActiveChaseArenaAssetsCommand;
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// Because this is async void, OnStart returns to its caller at the first await and the
        /// preload runs later.
        /// </summary>
        protected override async void OnStart()
        {
            await _delayWrapper.Delay(PreloadDelayMs);
            // The controller can be disposed during the one-second wait, and this check stops the
            // preload from starting afterwards.
            if (!IsControllerAlive)
            {
                return;
            }

            PreloadFlow();
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }

        private void PreloadFlow()
        {
            // DisposeToken cancels the preload when the controller is disposed. Catch turns any
            // error into Unit.Nothing, so a failed preload produces no visible effect.
            Observable.FromAsync(() => _preloadActiveChaseArenaAssetsCommand.Execute(DisposeToken))
                .Catch(_ => { }, Unit.Nothing, DisposeToken);
        }
    }
}
