/*
 * Opens and closes the choose-your-own-feature popup controller in response to event bus messages.
 * A "FeatureInfo"/"Buy" event creates a ChooseYourOwnFeatureController under this controller's
 * view context, and a "FeatureInfo"/"ClosePopup" event removes it. The _initialized flag stops
 * repeated Buy events from creating a second controller. The subscriptions made in OnInitialize
 * are disposed in OnStop.
 */
using System;
using System.Collections.Generic;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common;
using SF.Common.View;
using BRITEVEX.FeatureInfo.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.ChooseYourOwnFeature.Controllers
{
    public class ChooseYourOwnFeatureRootController : ControllerBase
    {
        private IEventBusService _eventBusService;
        private ChooseYourOwnFeatureController _controller;
        private IControllerFactory _controllerFactory;
        private bool _initialized;

        private List<IDisposable> _subscription = new List<IDisposable>();

        public ChooseYourOwnFeatureRootController(IControllerFactory controllerFactory, IEventBusService eventBusService,
            IUIFactory uiFactory, IRemoteAssetsHandler assetsHandler, IOverlayFactory overlayFactory)
        {
            _eventBusService = eventBusService;
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {
            _subscription.Add(_eventBusService.Subscribe<string>("FeatureInfo", "Buy", OnInitializePopupController));
            _subscription.Add(_eventBusService.SubscribeSimple("FeatureInfo", "ClosePopup", OnPopupClosed));
        }

        private void OnPopupClosed()
        {
            // Both fields are reset so that the next Buy event creates a fresh controller.
            if (_controller != null) RemoveController(_controller);
            _controller = null;
            _initialized = false;
        }

        private void OnInitializePopupController(string obj)
        {
            if (_initialized) return;
            // This is reached only when _controller is set while _initialized is false, for
            // example if AddController threw on an earlier attempt. It stops a second child from
            // being added.
            if (_controller != null) throw new Exception($"{_controller.GetType()} already exists");

            _controller = _controllerFactory.CreateEx<ChooseYourOwnFeatureController>(null)
                .WithContext(ViewContext)
                .Build();
            AddController(_controller);

            _initialized = true;
        }

        protected override void OnStart() { }

        protected override void OnStop()
        {
            // No more events arrive once the controller stops, and the list is emptied so a later
            // DisposeAll finds nothing to dispose.
            _subscription?.DisposeAll();
            _subscription?.Clear();
        }

        protected override void OnDispose() { }

    }
}
