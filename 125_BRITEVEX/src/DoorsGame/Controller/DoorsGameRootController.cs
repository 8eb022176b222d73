/*
 * Root controller of the doors game. On start it adds DoorsGameWidgetActivationController as a
 * child bound to its own view context. From initialization it listens for "InAppsShown" on the
 * "InApps" channel. The first such event drops that subscription and triggers the doors tickets
 * activation feature offer with the login trigger and regular display, so one instance triggers
 * the offer at most once.
 */
using System;
using Autofac;
using Core.Attributes;
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.FeatureOffer.API;

namespace BRITEVEX.DoorsGame.Controller
{
    [Dependency]
    public class DoorsGameRootController : ControllerBase
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(DoorsGameRootController));

        private readonly IControllerFactory _controllerFactory;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IFeatureOfferService _featureOfferService;
        
        /// <summary>
        /// Held until the first in-app shown event or until disposal, whichever comes first.
        /// </summary>
        private IDisposable _offerSubscription;

        public DoorsGameRootController(IControllerFactory controllerFactory , IEventBusSubscriber eventBusSubscriber, IFeatureOfferService featureOfferService)
        {
            _controllerFactory = controllerFactory;
            _eventBusSubscriber = eventBusSubscriber;
            _featureOfferService = featureOfferService;
        }

        protected override void OnInitialize()
        {
            _offerSubscription = _eventBusSubscriber.SubscribeSimple("InApps",
                                                                     "InAppsShown",
                                                                     OnLoginInAppsShown);
        }

        protected override void OnStart()
        {
            var widgetActivationController = _controllerFactory.CreateEx<DoorsGameWidgetActivationController>()
                                                               .WithContext(ViewContext)
                                                               .Build();
            AddController(widgetActivationController);
        }

        /// <summary>
        /// Runs as async void from the event bus, so the publisher does not wait for Trigger and
        /// does not receive its exceptions. The subscription is disposed before the await, so a
        /// repeated event during the trigger does not start a second offer.
        /// </summary>
        private async void OnLoginInAppsShown()
        {
            Log.Info("Doors Tickets offer triggered on Login");
            _offerSubscription?.Dispose();

            var ticketOffer = new FeatureOfferData(FeatureOfferTrigger.Login,
                                                   FeatureOfferType.DoorsTicketsActivation,
                                                   -1,
                                                   FeatureOfferDisplayType.Regular);
            await _featureOfferService.Trigger(ticketOffer);
        }

        protected override void OnStop()
        {
            
        }

        protected override void OnDispose()
        {
            // Covers the case where the in-app event never arrived before disposal.
            _offerSubscription?.Dispose();
        }
    }
}
