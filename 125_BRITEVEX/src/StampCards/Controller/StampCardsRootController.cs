/*
 * Manages the stamp card child controllers. On start it subscribes to four event-bus events that
 * create or remove a payment page facelift controller and extra benefits box controllers. It also
 * adds the mini-game messaging and restoring controllers when the mini-game feature is enabled.
 * Only one facelift controller exists at a time, and one extra benefits box controller can exist
 * per payment page type. New controllers are created only while indication is enabled. OnStop
 * disposes the subscriptions and removes every controller created from events.
 */
using System.Collections.Concurrent;
using BRITEVEX.AutofacExtensions.Factories;
using SF.Common.Controllers.Infra;
using SF.Common.UI.ViewContext;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.StampCards.Api;
using BRITEVEX.StampCards.Api.Events;
using BRITEVEX.StampCards.View.PaymentPageFacelift;
using EventBus;
using Monosyne.Ext;
using System;
using Autofac;
using BRITEVEX.StampCards.Contracts;
using BRITEVEX.StampCards.Controller.ExtraBenefitsBox;
using BRITEVEX.StampCards.Controller.PaymentPageFacelift;
using BRITEVEX.Payments.API.Model;
using XLog;
using EventBus.Extensions;
using EventBus.Serializable;
using BRITEVEX.Segmentation.API;
using static BRITEVEX.Segmentation.API.GameFeatureString;
using BRITEVEX.StampCards.View.Reward;

namespace BRITEVEX.StampCards.Controller
{
    public class StampCardsRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StampCardsRootController));

        private readonly ModulesOrchestrator _modulesOrchestrator;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IControllerFactory _controllerFactory;
        private readonly IViewContextProvider _viewContextProvider;
        private readonly IStampCardsIndicationService _stampCardsIndicationService;
        /// <summary>
        /// Keyed by payment page type, so each page type has at most one extra benefits box
        /// controller. Adds and removes go through TryAdd and TryRemove.
        /// </summary>
        private readonly ConcurrentDictionary<PaymentPageType, ExtraBenefitsBoxStampCardController<StampCardProgressIndicationView>> _extraBenefitsBoxControllers;
        private readonly IFeatureProvider _featureProvider;

        /// <summary>
        /// Holds the four subscriptions created in OnStart so that OnStop can dispose them
        /// together.
        /// </summary>
        private IDisposable[] _eventBusSubscriptions;
        /// <summary>
        /// The single facelift controller slot, where null means no facelift controller is running.
        /// </summary>
        private PaymentPageFaceliftStampCardController<PaymentPageFaceliftStampCardView> _paymentPageFaceliftController;

        public StampCardsRootController(ModulesOrchestrator modulesOrchestrator, IEventBusSubscriber eventBusSubscriber,
            IControllerFactory controllerFactory, IViewContextProvider viewContextProvider,
            IStampCardsIndicationService stampCardsIndicationService, IFeatureProvider featureProvider)
        {
            _modulesOrchestrator = modulesOrchestrator;
            _eventBusSubscriber = eventBusSubscriber;
            _controllerFactory = controllerFactory;
            _viewContextProvider = viewContextProvider;
            _stampCardsIndicationService = stampCardsIndicationService;
            _featureProvider = featureProvider;
            _extraBenefitsBoxControllers = new ConcurrentDictionary<PaymentPageType, ExtraBenefitsBoxStampCardController<StampCardProgressIndicationView>>();
        }

        protected override void OnInitialize()
        {

        }

        protected override void OnStart()
        {
            // Init events subscribe under "StampCards" and remove events under
            // "BRITEVEX.StampCards". Publishers must use the matching names.
            _eventBusSubscriptions = new[]
            {
                _eventBusSubscriber.Subscribe<PaymentPageFaceliftStampCardProgressEventData>(
                    "StampCards",
                    "InitStampsPaymentPageFacelift",
                    StartPaymentPageFaceliftController),
                _eventBusSubscriber.SubscribeSimple("BRITEVEX.StampCards",
                    "RemovePaymentPageFaceliftStamps",
                    RemovePaymentPageFaceliftController),
                _eventBusSubscriber.Subscribe<ExtraBenefitsBoxStampCardProgressEventData>(
                    "StampCards",
                    "InitStampsExtraBenefitsBox",
                    StartExtraBenefitsBoxController),
                _eventBusSubscriber.SubscribeDeserializableData<RemoveExtraBenefitsBoxStampsDto>(
                    "BRITEVEX.StampCards",
                    "RemoveExtraBenefitsBoxStamps",
                    RemoveExtraBenefitsBoxController)
            };

            // The mini-game controllers are added after the subscriptions and only when the
            // feature check below passes.
            AddStampMiniGameControllers();
        }

        private void AddStampMiniGameControllers()
        {
            // When the StampCardMiniGame feature is off, neither the messaging controller nor the
            // restoring controller is created.
            if (_featureProvider.IsFeatureIdEnabled(StampCardMiniGame))
            {
                var stampCardsMiniGameController = _controllerFactory
                    .CreateEx<StampCardsMiniGameMessagingController>().Build();
                AddController(stampCardsMiniGameController);

                var stampCardsMiniGameRestoringController =
                    _controllerFactory.CreateEx<StampCardsMiniGameRestoringController>().Build();
                AddController(stampCardsMiniGameRestoringController);
            }
        }

        protected override void OnStop()
        {
            // The subscriptions are disposed before the child controllers are removed, so no Init
            // event can add a new controller during teardown.
            _eventBusSubscriptions.DisposeAll();
            RemovePaymentPageFaceliftController();
            RemoveExtraBenefitsBoxControllers();
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// Ignores the event when a facelift controller already exists, when indication is disabled
        /// or when the view context id cannot be resolved. Later Init events do nothing until a
        /// Remove event clears the slot.
        /// </summary>
        private void StartPaymentPageFaceliftController(PaymentPageFaceliftStampCardProgressEventData eventData)
        {
            if (_paymentPageFaceliftController == null && _stampCardsIndicationService.IsIndicationEnabled &&
                _viewContextProvider.TryGet(eventData.ViewContextId, out var viewContext))
            {
                // The event's payment page presenter is passed to the new controller as its
                // IPaymentPageStampCards parameter, and the context resolved from the event's id
                // is used.
                _paymentPageFaceliftController = _controllerFactory
                    .CreateEx<PaymentPageFaceliftStampCardController<PaymentPageFaceliftStampCardView>,
                        IPaymentPageStampCards>(eventData.PaymentPagePopupPresenter).WithContext(viewContext).Build();
                AddController(_paymentPageFaceliftController);
            }
        }

        /// <summary>
        /// Also called from OnStop. Clearing the field lets a later Init event create a new
        /// facelift controller.
        /// </summary>
        private void RemovePaymentPageFaceliftController()
        {
            if (_paymentPageFaceliftController != null)
            {
                RemoveController(_paymentPageFaceliftController);
                _paymentPageFaceliftController = null;
            }
        }

        private void StartExtraBenefitsBoxController(ExtraBenefitsBoxStampCardProgressEventData eventData)
        {
            // The ContainsKey check avoids building a controller for a page type that already has
            // one, but TryAdd below makes the final decision.
            if (!_extraBenefitsBoxControllers.ContainsKey(eventData.PaymentPageType) && _stampCardsIndicationService.IsIndicationEnabled)
            {
                // Unlike the facelift controller, these controllers always use the orchestrator's
                // root view context.
                var extraBenefitsBoxController = _controllerFactory.CreateEx<
                    ExtraBenefitsBoxStampCardController<StampCardProgressIndicationView>,
                    ExtraBenefitsBoxStampCardProgressEventData>(eventData).WithContext(_modulesOrchestrator.RootViewContext).Build();

                // If another controller took this key between the check and the add, the new
                // controller is disposed without being added as a child.
                var isAdded = _extraBenefitsBoxControllers.TryAdd(eventData.PaymentPageType, extraBenefitsBoxController);

                if (isAdded)
                {
                    AddController(extraBenefitsBoxController);
                }
                else
                {
                    extraBenefitsBoxController.Dispose();
                }
            }
        }

        private void RemoveExtraBenefitsBoxController(RemoveExtraBenefitsBoxStampsDto eventData)
        {
            // The DTO carries the page type as a number, which is cast to PaymentPageType to match
            // the dictionary key.
            var paymentPageType = (PaymentPageType) eventData.PaymentPageType;
            if (_extraBenefitsBoxControllers.ContainsKey(paymentPageType) &&
                _extraBenefitsBoxControllers.TryRemove(paymentPageType,
                    out var extraBenefitsBoxController))
            {
                // Only the controller removed from the dictionary is detached and disposed, so a
                // Remove event for an unknown page type does nothing.
                RemoveController(extraBenefitsBoxController);
                extraBenefitsBoxController.Dispose();
            }
        }

        /// <summary>
        /// Each controller is detached before it is disposed. A dispose that throws is logged and
        /// the loop goes on, so one failure does not leave the other controllers running.
        /// </summary>
        private void RemoveExtraBenefitsBoxControllers()
        {
            foreach (var controllerToRemove in _extraBenefitsBoxControllers.Values)
            {
                RemoveController(controllerToRemove);
                try
                {
                    controllerToRemove.Dispose();
                }
                catch (Exception)
                {
                    Log.Error("Could not dispose controller while stopping StampCardsRootController");
                }
            }

            // Clearing the dictionary after the loop lets a later OnStart create controllers for
            // the same page types again.
            _extraBenefitsBoxControllers.Clear();
        }
    }
}
