/*
 * Replaces the in-slot panel controller each time a slot asks for one. OnInitialize subscribes to
 * the request. Each request removes the current controller, then creates and adds a new one for
 * the requesting slot's game and view context. OnDispose ends the subscription, so requests that
 * arrive later are not handled.
 */
using System;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Cashback.API;
using BRITEVEX.Cashback.CashbackInSlot.Controller;
using BRITEVEX.EventBusExtensions.Params.Cashback;
using EventBus;
using SF.Common.Controllers.Infra;
using SF.Common.View;

namespace BRITEVEX.Cashback.Controller
{
    /// <summary>
    /// The cashback feature in the session: a slot's "Cashback"/"GetCashbackInSlotController" (with its view context
    /// and game) runs the in-slot panel's controller for that slot, in place of the one for the slot before.
    /// </summary>
    public class CashbackRootController : ControllerBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;
        private IDisposable _subscription;
        private CashbackInSlotController _inSlotController;

        public CashbackRootController(IEventBusService eventBusService, IControllerFactory controllerFactory, IOverlayFactory overlayFactory)
        {
            _eventBusService = eventBusService;
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
        }

        protected override void OnInitialize()
        {
            _subscription = _eventBusService.Subscribe<CashbackPanelData>(CashbackTopic.Topic, CashbackEvent.GetCashbackInSlotController, OnSlotAsksForPanel);
        }

        private async void OnSlotAsksForPanel(CashbackPanelData data)
        {
            if (_inSlotController != null)
                RemoveController(_inSlotController);
            // Local copy of the controller this request created, so the check after the await can
            // tell it apart from one made by a later request.
            CashbackInSlotController controller = null;
            await this.CreateAndAddController<CashbackInSlotController, Monosyne.Unit>(_controllerFactory, _overlayFactory,
                c =>
                {
                    c.GameId = data.GameId;
                    controller = _inSlotController = c;
                }, null, data.ViewContext);
            // Cleared only if no later request replaced it in the meantime; otherwise the newer
            // controller stays tracked.
            if (_inSlotController == controller)
                _inSlotController = null;
        }

        protected override void OnDispose()
        {
            // Null when OnInitialize never ran.
            _subscription?.Dispose();
        }
    }
}
