/*
 * Links the slot state machine to a carts module over the event bus. When the machine goes from
 * init to idle, or from init to free-spin recovery, it publishes InitCarts with the holder_feature
 * key, the game id and resource id 1. After each MakeRequest exit it publishes a reset request if
 * the new spin response triggers any feature targeting CARTS. When the module reports
 * CartsModuleFailed, the player gets a generic error popup, and an OpenArenaEvent is bubbled after
 * it.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.AnimationComponents
{
    #region Namespaces.

    using System;
    using System.Linq;
    #pragma warning disable SA1304 // NonPrivateReadonlyFieldsMustBeginWithUpperCaseLetter

    using System.Threading.Tasks;
    using global::EventBus.Extensions;
    using Monosyne.Ext;
    using SF.Common.View;
    using BRITEVEX.AutofacExtensions.Controllers;
    using BRITEVEX.CommonViews.Popups;
    using BRITEVEX.EventBusExtensions.Events;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components;
    using BRITEVEX.Shared.EventBus.Events.Carts;

    #endregion Namespaces.

    public class CartsModuleComponent : SlotComponentBase
    {
        private readonly global::EventBus.IEventBusService _eventBusService;
        private readonly IOverlayFactory _overlayFactory;
        private readonly UIFactory _uiFactory;
        /// <summary>
        /// Holds the CartsModuleFailed subscription from OnInitialize so that OnDispose can release
        /// it.
        /// </summary>
        private IDisposable _cartsModuleSubscription;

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

            // Both init transitions share one handler, so the carts module is initialized whether
            // the game starts normally or resumes into free spins.
            StateMachine.InitToIdle.Triggered += OnInitTriggered;
            StateMachine.InitToFreeSpinRecovery.Triggered += OnInitTriggered;
            StateMachine.MakeRequest.ParamedExited += DetectCartsReset;

            _cartsModuleSubscription = _eventBusService.SubscribeSimple("BRITEVEX.Carts", "CartsModuleFailed", OnCartsModuleFailed);
        }

        /// <summary>
        /// The arena event is bubbled only after the popup task completes. When the view context is
        /// already dead, that task is complete at once and the event is bubbled straight away.
        /// </summary>
        private async void OnCartsModuleFailed()
        {
            await ShowGenericErrorPopup();

            GameEnvironment.SlotEventDispatcher.Bubble(OpenArenaEvent.Default);
        }

        /// <summary>
        /// Creates no popup once the view context is no longer alive. Otherwise the popup lives in
        /// a child context tied to StopToken.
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
        /// Only the current response decides, and previous is not read. Example: a response with
        /// one trigger of target type CARTS publishes one CartsRequestReset, and a response with
        /// none publishes nothing.
        /// </summary>
        private void DetectCartsReset(
            SpinResponseEx current,
            SpinResponseEx previous)
        {
            if (current.FeaturesTrigger.ByTargetType("CARTS").Any())
            {
                _eventBusService.PublishSimple("BRITEVEX.Carts", "CartsRequestReset");
            }
        }

        /// <summary>
        /// The event argument is ignored. The payload is fixed apart from GameId, and its resource
        /// id is always 1.
        /// </summary>
        private void OnInitTriggered(Monosyne.Events.Event e)
        {
            var initData = new CartsData("holder_feature", GameId, 1);
            _eventBusService.Publish("BRITEVEX.Carts", "InitCarts", initData);
        }

        /// <summary>
        /// Removes the same three handlers added in OnInitialize before the base dispose runs, so
        /// later transitions no longer call into this component.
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
