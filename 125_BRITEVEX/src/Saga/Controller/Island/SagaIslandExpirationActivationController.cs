/*
 * Links an island's expiry timer to the game's reaction to it. On initialize it subscribes to the
 * IslandExpired event and creates a child SagaIslandExpirationController for the current island's
 * expiration time. The child is created only outside Tree navigation and only when an active
 * island exists. When the event arrives, navigation is switched to Collect and then a CloseMachine
 * message goes to the machines channel. The subscription is released on dispose.
 */
using BRITEVEX.Saga.Enum;
using System;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Saga.Contracts;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Storage;

namespace BRITEVEX.Saga.Controller.Island
{
    public class SagaIslandExpirationActivationController : ControllerBase
    {
        private readonly IControllerFactory _controllerFactory;

        private readonly IEventBusService _eventBusService;
        private readonly ISagaNavigationStorage _userStateStorage;
        private readonly ISagaIslandCombinedModelsStorage _sagaIslandCombinedModelsStorage;
        /// <summary>
        /// Set in OnInitialize and released in OnDispose, and DisposeIfNotNull also covers the case
        /// where initialize never ran.
        /// </summary>
        private IDisposable _subscription;

        public SagaIslandExpirationActivationController(
            IControllerFactory controllerFactory, 
            IEventBusService eventBusService, 
            ISagaNavigationStorage userStateStorage,
            ISagaIslandCombinedModelsStorage sagaIslandCombinedModelsStorage)
        {
            _controllerFactory = controllerFactory;
            _eventBusService = eventBusService;
            _userStateStorage = userStateStorage;
            _sagaIslandCombinedModelsStorage = sagaIslandCombinedModelsStorage;
        }

        protected override void OnInitialize()
        {
            SubscribeOnEventBus();
            AddExpirationController();
        }

        private void SubscribeOnEventBus()
        {
            _subscription = _eventBusService.SubscribeSimple("BRITEVEX.Saga", nameof(SagaSubscriber.IslandExpired),
                OnIslandExpired);
        }

        private async void OnIslandExpired()
        {
            // CloseMachine is published only after the navigation-change request has been awaited,
            // so the switch to Collect navigation is requested before the machine is closed.
            await _eventBusService.PublishRequestWithoutResponseSafe("BRITEVEX.Saga", nameof(SagaSubscriber.ChangeNavigationType), new SagaNavigationParameters { NavigationType = (int)SagaNavigationType.Collect});
            _eventBusService.PublishSimple("BRITEVEX.Machines", "CloseMachine");
        }

        private void AddExpirationController()
        {
            // Both conditions must hold. With Tree navigation, or when the current model equals
            // SagaIslandCombinedModel.Empty, no expiration child is created and no expiry event
            // will come from this controller.
            if (_userStateStorage.SagaNavigationType != SagaNavigationType.Tree &&
                _sagaIslandCombinedModelsStorage.GetCurrentIslandActiveModel() != SagaIslandCombinedModel.Empty)
            {
                var parameters = new SagaIslandExpirationControllerParameters(_sagaIslandCombinedModelsStorage
                    .GetCurrentIslandActiveModel().IslandModel.Expiration);
                var controller = _controllerFactory
                    .CreateEx<SagaIslandExpirationController, SagaIslandExpirationControllerParameters>(parameters).Build();
                // The child is only registered here, and Start is not called on it in this method.
                AddController(controller);
            }
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscription.DisposeIfNotNull();
        }
    }
}
