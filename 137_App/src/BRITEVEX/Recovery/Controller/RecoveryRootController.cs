/*
 * Listens on the recovery topic for update requests from other features. Each request reads the
 * recoverable types through the recovery service and publishes them back on the same topic as a
 * list. Disposing the controller ends the subscription.
 */
using System;
using System.Linq;
using BRITEVEX.Recovery.Api.EventBusParams;
using BRITEVEX.Recovery.Service;
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Recovery.Controller
{
    /// <summary>
    /// Recovery in the session: a feature's "BRITEVEX.Recovery"/"RequestRecoveryFeaturesUpdate" has the recoverable
    /// types read again and published as "PublishRecoverableTypes", which the features that resume games listen to.
    /// </summary>
    public class RecoveryRootController : ControllerBase
    {
        private const string Topic = "BRITEVEX.Recovery";

        private readonly IEventBusService _eventBusService;
        private readonly IRecoveryService _recoveryService;
        private IDisposable _subscription;

        public RecoveryRootController(IEventBusService eventBusService, IRecoveryService recoveryService)
        {
            _eventBusService = eventBusService;
            _recoveryService = recoveryService;
        }

        protected override void OnInitialize()
        {
            _subscription = _eventBusService.SubscribeSimple(Topic, "RequestRecoveryFeaturesUpdate", PublishRecoverableTypes);
        }

        /// <summary>
        /// Each request runs on its own, and the subscriber does not wait for it to finish.
        /// </summary>
        private async void PublishRecoverableTypes()
        {
            var model = await _recoveryService.GetRecoverableTypes();
            // The controller may be disposed while the read is pending, so nothing is published
            // after disposal.
            if (IsDisposed)
                return;
            // The service gives the Empty model instead of null when the call fails, so listeners
            // receive an empty list.
            _eventBusService.Publish(Topic, "PublishRecoverableTypes",
                new RecoverableTypesParams { RecoverableTypes = model.RecoverableTypes.ToList() });
        }

        protected override void OnDispose()
        {
            // The subscription is still null if disposal comes before OnInitialize.
            _subscription?.Dispose();
        }
    }
}
