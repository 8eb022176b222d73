/*
 * Serves the lobby icon's data and announces that the icon is available. On start it registers a
 * handler for GetSagaIconData requests and publishes ActivateLobbyIcon, and on stop it releases
 * that handler. Each request awaits the saga info from the service. It then maps that info to icon
 * parameters, adding fixed asset keys and values read from settings.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using BRITEVEX.Saga.Contracts;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Service;
using BRITEVEX.Saga.Settings;

namespace BRITEVEX.Saga.Controller.Lobby
{
    public class SagaLobbyIconActivationController : ControllerBase
    {
        private readonly ISagaService _sagaService;

        private readonly IEventBusService _eventBusService;
        private readonly ISagaSettings _sagaSettings;
        private IDisposable _subscription;

        public SagaLobbyIconActivationController(ISagaService sagaService, IEventBusService eventBusService, ISagaSettings sagaSettings)
        {
            _sagaService = sagaService;
            _eventBusService = eventBusService;
            _sagaSettings = sagaSettings;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // The handler exists only between OnStart and OnStop, so requests are answered only
            // while this controller is running, and a restart subscribes again.
            _subscription = _eventBusService.SubscribeRequestWithoutParam<SagaLobbyIconParameters>("BRITEVEX.Saga", nameof(SagaSubscriber.GetSagaIconData), OnSagaIconDataRequested);
            // Activation is published after the handler is registered, so a listener that asks for
            // icon data in response already finds a handler.
            ActivateIcon();
        }

        private async Task<SagaLobbyIconParameters> OnSagaIconDataRequested(CancellationTokenSource cts)
        {
            var sagaInfo = await _sagaService.GetSagaInfo();
            return GetProcessedData(sagaInfo);
        }

        private SagaLobbyIconParameters GetProcessedData(SagaLobbyInfoModel sagaInfo)
        {
            // TTL and AssetId come from the service result, and the two asset keys are constant.
            // Settings are read on each request, so a change to them applies to the next request.
            return new SagaLobbyIconParameters
            {
                TTL = sagaInfo.TTL,
                AssetId = sagaInfo.AssetId,
                ImageAssetKey = "lobbyIconImage",
                TitleAssetKey = "lobbyIconTitle",
                IsTimerVisible = _sagaSettings.IsTimerVisible,
                NavigationTarget = _sagaSettings.IsOnlyIslandsFlow ? SagaContext.Islands : SagaContext.Global
            };
        }

        private void ActivateIcon()
        {
            _eventBusService.PublishSimple("BRITEVEX.Saga", nameof(SagaSubscriber.ActivateLobbyIcon));
        }

        protected override void OnStop()
        {
            _subscription.DisposeIfNotNull();
        }

        protected override void OnDispose()
        {
        }
    }
}
