    /*
     * Shows feature offers when the offer service fires a trigger, one popup at a time per display
     * lane. Between OnStart and OnStop, each trigger goes through PrepareData, which fetches the
     * offer model behind a loading overlay. The handler then moves to the game thread and drops
     * the trigger if an offer of that type is already queued. Otherwise it runs ShowOfferPopup
     * under a semaphore chosen by display type. ShowOfferPopup opens a BuyFeatureOfferController,
     * and a BuySuccess result is announced on the event bus.
     */
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using EventBus;
    using EventBus.Extensions;
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Threading;
    using Nito.AsyncEx;
    using XLog;
    using BRITEVEX.AutofacExtensions.Controllers;
    using BRITEVEX.AutofacExtensions.Factories;
    using BRITEVEX.FeatureOffer.API;
    using BRITEVEX.FeatureOffer.Enum;
    using BRITEVEX.FeatureOffer.Model;
    using BRITEVEX.FeatureOffer.Service;
    using BRITEVEX.Payments.API.Model;
    using SF.Common.Controllers.Infra;
    using SF.Common.Logging;
    using SF.Common.Semaphore;
    using SF.Common.UI;
    using SF.Common.View;

    namespace BRITEVEX.FeatureOffer.Controller
    {
        public class FeatureOfferController : ControllerBase
        {
            private static readonly Logger Log = LogManager.Default.GetLogger("FeatureOfferController");

            private readonly Game _game;
            private readonly FeatureOfferService _featureOfferService;
            private readonly IEventBusPublisher _eventBusPublisher;
            private readonly IControllerFactory _controllerFactory;
            private readonly IOverlayFactory _overlayFactory;
            private readonly AsyncSemaphore _semaphoreRegularOffers;
            private readonly AsyncSemaphore _semaphoreImmediateOffers;
            /// <summary>
            /// Holds the offer types that are waiting for or showing a popup. An entry is added
            /// before the semaphore wait and removed when it ends, so a second trigger of the same
            /// type in that window is dropped, not deferred.
            /// </summary>
            private readonly List<FeatureOfferType> _offerQueue = new List<FeatureOfferType>();

            public FeatureOfferController(
                IControllerFactory controllerFactory,
                Game game,
                IOverlayFactory overlayFactory,
                FeatureOfferService featureOfferService,
                IEventBusPublisher eventBusPublisher)
            {
                _game = game;
                _overlayFactory = overlayFactory;
                _controllerFactory = controllerFactory;
                _featureOfferService = featureOfferService;
                _eventBusPublisher = eventBusPublisher;
                // Each semaphore allows one holder. Immediate offers wait only for other immediate
                // offers, while all other display types share the regular one, so one offer of
                // each kind can be up at the same time.
                _semaphoreRegularOffers = new AsyncSemaphore(1);
                _semaphoreImmediateOffers = new AsyncSemaphore(1);
            }

            public override bool HasFastInitialization => true;

            protected override void OnInitialize()
            {
            }

            protected override void OnStart()
            {
                _featureOfferService.TriggerFired += OnOfferServiceTriggerFired;
            }

            protected override void OnStop()
            {
                _featureOfferService.TriggerFired -= OnOfferServiceTriggerFired;
            }

            protected override void OnDispose()
            {
            }

            private async Task OnOfferServiceTriggerFired(FeatureOfferData offerData)
            {
                var offerModel = await PrepareData(offerData);
                // Data is prepared before the thread switch and the queue check, so two quick
                // triggers of one type both fetch data; the second is dropped only if the first is
                // still queued by then.
                await SwitchContext.To(_game.GameThreadEnvironment, false);
                if (!_offerQueue.Contains(offerModel.OfferType) && IsControllerAlive) // offers are locking semaphore and thats not a benefit
                {
                    _offerQueue.Add(offerModel.OfferType);
                    try
                    {
                        await (
                        offerModel.DisplayType == FeatureOfferDisplayType.Immediate
                            ? _semaphoreImmediateOffers
                            : _semaphoreRegularOffers
                        ).ExecuteConcurrently(() => ShowOfferPopup(offerModel), StopToken);
                    }
                    finally
                    {
                        // Runs even if showing throws or the stop token cancels the wait.
                        _offerQueue.Remove(offerModel.OfferType);
                    }
                }
                else
                {
                    Log.Info($"Offer {offerModel.OfferType} already in queue");
                }
            }

            private async Task<FeatureOfferModel> PrepareData(FeatureOfferData offerData)
            {
                FeatureOfferModel offerModel = null;
                // Stays null if showing the overlay throws, which DisposeIfNotNull tolerates in
                // the finally block, so the overlay is hidden on every outcome.
                IDisposable loadingCircleHandle = null;

                try
                {
                    Log.Info($"Show loading circle. ViewContext.IsLocked={ViewContext.IsLocked}");
                    loadingCircleHandle = _overlayFactory.Show(ViewContext);
                    offerModel = await _featureOfferService.PrepareData(offerData, StopToken);
                }
                catch (OperationCanceledException)
                {                    
                    throw;
                }
                catch (Exception ex)
                {                    
                    // Other failures are rethrown as InvalidOperationException carrying only the
                    // original message, while cancellation passes through unchanged.
                    throw new InvalidOperationException($"Failed data preparation. Reason: {ex.Message}");
                }
                finally
                {
                    loadingCircleHandle.DisposeIfNotNull();
                }

                Log.Info($"Hide loading circle. ViewContext.IsLocked={ViewContext.IsLocked}");

                // A null model never goes further: it is turned into an error here, so the trigger
                // handler always gets a model to read.
                if (offerModel == null)
                {
                    throw new InvalidOperationException("FeatureOfferModel is null.");
                }

                return offerModel;
            }

            private async Task ShowOfferPopup(FeatureOfferModel offer)
            {
                var viewContext = DefineViewContext(offer.DisplayType);

                var controllerResult = await this.CreateAndAddController<BuyFeatureOfferController, FeatureOfferResult>(
                    _controllerFactory,
                    _overlayFactory,
                    (c) => { c.WithOffer(offer); },
                    null,
                    viewContext);

                // Skipped stands for any controller result that did not complete.
                var result = FeatureOfferResult.Skipped;
                if (controllerResult.IsCompleted)
                {
                    result = controllerResult.Result;
                }

                Log.Debug(LogCategory.Application | LogCategory.Init, $"Show Offer result - {result.ToString()}");

                // The controller may have stopped while the popup was open, so it is checked again
                // before publishing.
                if (IsControllerAlive == true && result == FeatureOfferResult.BuySuccess)
                {
                    _eventBusPublisher.Publish("FeatureOffer", "FeatureOfferClosedWithBuySuccess", offer.PaymentPageType);
                }
            }

            private IViewContext DefineViewContext(FeatureOfferDisplayType offerDisplayType)
            {
                // Only Immediate offers get a child of this controller's view context; Priority
                // and every other display type use the context itself.
                switch (offerDisplayType)
                {
                    case FeatureOfferDisplayType.Priority:
                        return ViewContext;

                    case FeatureOfferDisplayType.Immediate:
                        return ViewContext.CreateChild();

                    default:
                        return ViewContext;
                }
            }
        }
    }
