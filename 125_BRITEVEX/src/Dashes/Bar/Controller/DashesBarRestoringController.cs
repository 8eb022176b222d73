/*
 * Refreshes dashes bar data from the service whenever the bar's MaxOfferPaymentRestored bus
 * message arrives. The subscription is made in OnInitialize and disposed in OnDispose, so it spans
 * the controller's whole life; start and stop do nothing.
 */
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.DashPoints.API.Service;
using System;

namespace BRITEVEX.Dashes.Bar.Controller
{
    public class DashesBarRestoringController : ControllerBase
    {
        private readonly IDashPointsService _service;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private IDisposable _subscription;

        public DashesBarRestoringController(IDashPointsService service, IEventBusSubscriber eventBusSubscriber)
        {
            _service = service;
            _eventBusSubscriber = eventBusSubscriber;
        }

        protected override void OnInitialize()
        {
            _subscription = _eventBusSubscriber.SubscribeSimple(Bar.Constants.SubFeatureContextName,
                "MaxOfferPaymentRestored", OnPaymentRestored);
        }

        /// <summary>
        /// Runs as an async void handler, so the bus does not wait for the refresh, and the
        /// returned model is discarded.
        /// </summary>
        private async void OnPaymentRestored()
        {
            await _service.RefreshDashesBarData(string.Empty);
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
