/*
 * Listens on the event bus for payment-page reset requests and hands each request's page type id
 * to the store service, whose task result becomes the reply; subscriptions made at initialization
 * are kept until disposal.
 */
using EventBus;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Store.Contracts;
using BRITEVEX.Store.Service;
using System;
using System.Collections.Generic;
using EventBus.Events.Data;
using Monosyne.Ext;
using Monosyne.Pattern;

namespace BRITEVEX.Store.Registration
{
    public class StoreRootController : ControllerBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly IStoreService _storeService;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public StoreRootController(
            IEventBusService eventBusService,
            IStoreService storeService)
        {
            _eventBusService = eventBusService;
            _storeService = storeService;
        }

        #region ControllerBase implementation

        protected override void OnInitialize()
        {
            // The handler ignores the cancellation token and returns the service task directly.
            _subscriptions.Add(_eventBusService.SubscribeRequest<ResetPaymentPageArgsDto, UnitSerializable>(
                EventBusContractsTopics.SMStoreTopic,
                EventBusContractsEvents.ResetPaymentPageNotification,
                (requestArgs, token) => _storeService.ResetPaymentPage(requestArgs.PageTypeId))
            );
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Clearing after disposing means a repeated dispose does not touch the same
            // subscriptions again.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        #endregion
    }
}
