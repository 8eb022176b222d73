/*
 * Creates and removes the single power-up controller in response to event bus messages on
 * "PowerUpTopic". An "Initialize" message carrying a configuration builds a child controller in
 * this controller's view context, but only when the configured game feature is enabled. Otherwise
 * a snapshot marked disabled is published as "Initialized", so listeners still get an answer. A
 * "Stop" message removes the current child, and a later "Initialize" can then build a fresh one.
 */
using System;
using System.Collections.Generic;
using EventBus;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.PowerUp.API;
using BRITEVEX.PowerUp.API.Contract;
using BRITEVEX.PowerUp.Model;
using BRITEVEX.Segmentation.API;
using Monosyne.Ext;
using SF.Common.UI;

namespace BRITEVEX.PowerUp.Controller
{
    public class PowerUpRootController :
        ControllerBase
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IEventBusService _eventBusService;
        private readonly IFeatureProvider _featureProvider;
        private readonly List<IDisposable> _subscriptions;

        private PowerUpController _powerUpController;

        public PowerUpRootController(IControllerFactory controllerFactory, 
            IEventBusService eventBusService,
            IFeatureProvider featureProvider)
        {
            _controllerFactory = controllerFactory;
            _eventBusService = eventBusService;
            _featureProvider = featureProvider;

            _subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService.Subscribe<IPowerUpConfiguration>("PowerUpTopic",
                "Initialize", OnInitializePowerUpController));

            _subscriptions.Add(_eventBusService.Subscribe<IPowerUpConfiguration>("PowerUpTopic",
                "Stop", OnStopPowerUpController));
        }

        protected override void OnStart()
        {
        }

        /// <summary>
        /// The payload is ignored, and a stop with no child present does nothing.
        /// </summary>
        private void OnStopPowerUpController(object obj)
        {
            if (_powerUpController != null)
            {
                RemoveController(_powerUpController);
                _powerUpController = null;
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
        }

        private void OnInitializePowerUpController(IPowerUpConfiguration configuration)
        {
            if (!_featureProvider.IsFeatureIdEnabled(configuration.GameFeatureString))
            {
                _eventBusService.Publish<IPowerUpData>("PowerUpTopic", "Initialized", new PowerUpData(false));
                return;
            }

            // Only one child exists at a time: a second Initialize without a Stop in between
            // throws, while a disabled feature returns before this check.
            if (_powerUpController != null) throw new Exception("PowerUpController already exists");

            // The configuration is applied through WithConfiguration while building, before the
            // child is added to this controller.
            _powerUpController = _controllerFactory
                .CreateEx<PowerUpController>(null)
                .WithContext(ViewContext)
                .Set(c => c.WithConfiguration(configuration))
                .Build();
            AddController(_powerUpController);
        }
    }
}
