/*
 * Connects the slot state machine to a carts module over the event bus under the BRITEVEX.Carts
 * key. Going from init to idle or to free-spin recovery publishes InitCarts with the
 * holder_feature key, the game id and _resourceId. Each exit from MakeRequest publishes
 * CartsRequestReset when the new response triggers a feature targeting CARTS. A CartsModuleFailed
 * message shows a generic error popup and then bubbles an OpenArenaEvent. Handlers are attached in
 * OnInitialize and removed in OnDispose.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Carts
{
    #region Namespaces.

    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using AutofacExtensions.Controllers;
    using CommonViews.Popups;
    using global::EventBus.Extensions;
    using Machines.Networking.Model;
    using Monosyne.Ext;
    using SF.Common.View;
    using BRITEVEX.EventBusExtensions.Events;
    using BRITEVEX.Machines.Slots.Components;
    using BRITEVEX.Shared.EventBus.Events.Carts;
    using Monosyne.Events;

    #endregion

    public class CartsModuleComponent : SlotComponentBase
    {
        private readonly global::EventBus.IEventBusService _eventBusService;
        private readonly IOverlayFactory _overlayFactory;
        private readonly UIFactory _uiFactory;

        /// <summary>
        /// Holds the CartsModuleFailed subscription so that OnDispose can release it.
        /// </summary>
        private IDisposable _cartsModuleSubscription;

        /// <summary>
        /// Resource id sent with InitCarts. Nothing in this class assigns it after the initializer,
        /// so every InitCarts from here carries 0.
        /// </summary>
        private int _resourceId = 0;

        public CartsModuleComponent(
            global::EventBus.IEventBusService eventBusService,
            IOverlayFactory overlayFactory,
            UIFactory uiFactory)
        {
            _eventBusService = eventBusService;
            _overlayFactory = overlayFactory;
            _uiFactory = uiFactory;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // One handler serves both init transitions, so carts are initialized on a normal start
            // and on a free-spin recovery alike.
            StateMachine.InitToIdle.Triggered += OnInitTriggered;
            StateMachine.InitToFreeSpinRecovery.Triggered += OnInitTriggered;
            StateMachine.MakeRequest.ParamedExited += DetectCartsReset;

            _cartsModuleSubscription = _eventBusService.SubscribeSimple("BRITEVEX.Carts", "CartsModuleFailed", OnCartsModuleFailed);
        }

        /// <summary>
        /// The arena event is bubbled only after the popup task completes. If the view context is
        /// already dead, the task completes at once and the event follows immediately.
        /// </summary>
        private async void OnCartsModuleFailed()
        {
            await ShowGenericErrorPopup();

            GameEnvironment.SlotEventDispatcher.Bubble(OpenArenaEvent.Default);
        }

        /// <summary>
        /// Skips the popup once the view context is no longer alive. Otherwise the popup uses a
        /// child context bound to StopToken.
        /// </summary>
        private Task ShowGenericErrorPopup()
        {
            if (!ViewContext.IsAlive)
            {
                return Task.CompletedTask;
            }

            return this.CreateAndShowPopup(
                overlayFactory: _overlayFactory,
                viewFactory: () => _uiFactory.CreateAndInitialize<GenericErrorPopup>(),
                viewContext: ViewContext.CreateChild(StopToken));
        }

        /// <summary>
        /// Only the current response is inspected, and previous is ignored. Example: one
        /// CARTS-targeted trigger in the response leads to one reset request, and none leads to no
        /// message.
        /// </summary>
        private void DetectCartsReset(
            SpinResponseEx current,
            SpinResponseEx previous)
        {
            // Check the current response for carts data
            var cartsData = current.FeaturesTrigger.ByTargetType("CARTS");

            if (cartsData.Any())
            {
                ResetCarts();
            }
        }

        private void ResetCarts()
        {
            _eventBusService.PublishSimple("BRITEVEX.Carts", "CartsRequestReset");
        }

        /// <summary>
        /// The event argument is unused. Only GameId varies between payloads.
        /// </summary>
        private void OnInitTriggered(Monosyne.Events.Event e)
        {
            var initData = new CartsData("holder_feature", GameId, _resourceId);
            _eventBusService.Publish("BRITEVEX.Carts", "InitCarts", initData);
        }

        /// <summary>
        /// Detaches the three handlers added in OnInitialize before the base dispose, so later
        /// transitions stop reaching this component.
        /// </summary>
        protected override void OnDispose()
        {
            StateMachine.InitToIdle.Triggered -= OnInitTriggered;
            StateMachine.InitToFreeSpinRecovery.Triggered -= OnInitTriggered;
            StateMachine.MakeRequest.ParamedExited -= DetectCartsReset;

            _cartsModuleSubscription.DisposeIfNotNull();

            base.OnDispose();
        }
    }
}
