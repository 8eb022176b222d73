/*
 * Counts down to an island's expiration time and publishes IslandExpired on the saga channel when
 * the timer's Expire event fires. The timer is built from the parameters in the constructor but
 * started only in OnStart. UpdateExpiration resets it to a new time, and OnDispose stops it and
 * detaches the handler. The parameters class carries the expiration time for the controller
 * factory.
 */
using System;
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using BRITEVEX.Saga.Contracts;

namespace BRITEVEX.Saga.Controller.Island
{
    public class SagaIslandExpirationController : ControllerBase
    {
        private readonly IEventBusPublisher _publisher;
        private readonly CountDownTimer _countDown;
        
        public  SagaIslandExpirationController(SagaIslandExpirationControllerParameters parameters, IEventBusPublisher publisher)
        {
            _countDown = new CountDownTimer(parameters.Expiration);
            _countDown.Expire += OnExpire;
            _publisher = publisher;
        }

        public void UpdateExpiration(DateTime expiration)
        {
            _countDown.ResetAndStart(expiration);
        }
        
        private void OnExpire()
        {
            _publisher.PublishSimple("BRITEVEX.Saga", nameof(SagaSubscriber.IslandExpired));
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _countDown.Start();
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Stopping before detaching the handler means OnExpire cannot publish from this
            // instance after disposal.
            _countDown.Stop();
            _countDown.Expire -= OnExpire;
        }
    }

    public class SagaIslandExpirationControllerParameters : AutofacExtensions.Factories.IControllerParameters<SagaIslandExpirationController>
    {
        public readonly DateTime Expiration;

        public SagaIslandExpirationControllerParameters(DateTime expiration)
        {
            Expiration = expiration;
        }
    }
}
