/*
 * Watches machine scene events on the event bus and keeps at most one TurboSpinSlotController. A
 * child is created only while a scene runs for a game the turbo spin settings allow. It gets those
 * settings and the scene's view context. Subscriptions are made in OnInitialize and released in
 * OnDispose. The child is removed on scene deinitialization or when the root stops, and the field
 * is cleared so the next allowed scene can create a new one.
 */
using System;
using Autofac;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Games.API.Command;
using BRITEVEX.TurboSpin.Settings;

namespace BRITEVEX.TurboSpin.Controller
{
    public class TurboSpinRootController : ControllerBase
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IControllerFactory _controllerFactory;
        private readonly TurboSpinSettings _turboSpinSettings;
        /// <summary>
        /// Null whenever no allowed machine scene is active.
        /// </summary>
        private TurboSpinSlotController _turboSpinSlotController;
        private IDisposable[] _subscriptionTokens;

        public TurboSpinRootController(IEventBusSubscriber eventBusSubscriber, IControllerFactory controllerFactory, TurboSpinSettings settingsFactory )
        {
            _eventBusSubscriber = eventBusSubscriber;
            _controllerFactory = controllerFactory;
            _turboSpinSettings = settingsFactory;
        }

        public override bool HasFastInitialization
        {
            get { return true; }
        }

        protected override void OnInitialize()
        {
            SubscribeToEvents();
        }

        protected override void OnStart(){}


        private void SubscribeToEvents()
        {

            // Both tokens are kept in one array so OnDispose can release them together.
            _subscriptionTokens = new IDisposable[]
                {
                    _eventBusSubscriber.Subscribe<SlotInitializedParams>("BRITEVEX.Machines:MachinesActivity", "Initialized", OnMachineSceneInitialized),
                    _eventBusSubscriber.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SceneDeinitialized", OnMachineSceneDeInitialized),
                };
        }

        private void OnMachineSceneInitialized(SlotInitializedParams slotParams)
        {
            // The null check stops a second child if "Initialized" repeats without a
            // deinitialization. For example, with included machines [3, 7], GameId 7 gets a
            // controller and GameId 5 does not.
            if(_turboSpinSlotController == null && _turboSpinSettings.IsMachineAllowed(slotParams.GameId))
            {
                _turboSpinSlotController = _controllerFactory.CreateEx<TurboSpinSlotController>(_turboSpinSettings).WithContext(slotParams.ViewContext).Build();
                AddController(_turboSpinSlotController);
            }
        }

        private void OnMachineSceneDeInitialized()
        {
            RemoveTurboSpinSlotController();
        }

        private void RemoveTurboSpinSlotController()
        {
            // This guard makes removal safe to repeat, so OnStop after SceneDeinitialized does
            // nothing.
            if (_turboSpinSlotController != null)
            {
                RemoveController(_turboSpinSlotController);
                _turboSpinSlotController = null;
            }
        }

        protected override void OnStop()
        {
            RemoveTurboSpinSlotController();
        }

        protected override void OnDispose()
        {
            _subscriptionTokens.DisposeAll();
        }
    }
}
