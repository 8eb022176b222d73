/*
 * Hosts the platform engine set. The constructor creates an ArtEngineMulti named "Platform", and
 * initialization hands it the controller's canvas, view context, overlay factory and dispose
 * token. An optional automation orchestrator is subscribed before the engine initializes and
 * disposed before the engine is.
 */
using ArtEngine.Platform.AutomationApi;
using ArtEngine.Platform.Implementation;
using EventBus;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SF.Common.View.Communication;
using System;

namespace ArtEngine.Platform.Controller
{
    public sealed class ArtEngineBaseController : ControllerBase
    {
        private readonly AutomationApiOrchestrator _automationApiOrchestrator;
        private readonly ArtEngineMulti _engineMulti;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IOverlayFactory _overlayFactory;

        /// <summary>
        /// automationApiOrchestrator may be null; every use goes through the null-conditional
        /// operator.
        /// </summary>
        public ArtEngineBaseController(IEventBusService eventBusService, Func<ArtEngineCore> artEngineCoreFunc, IOverlayFactory overlayFactory, IObservableViewContext observableViewContext, AutomationApiOrchestrator automationApiOrchestrator = null)
        {
            _overlayFactory = overlayFactory;
            _observableViewContext = observableViewContext;
            _automationApiOrchestrator = automationApiOrchestrator;
            _engineMulti = new ArtEngineMulti(eventBusService, artEngineCoreFunc, "Platform");
        }

        /// --------------------------------------------------------------------
        /// Lifecycle:
        protected override void OnInitialize()
        {
            _automationApiOrchestrator?.SubscribeAutomationApi();
            _engineMulti.Initialize(Canvas, _observableViewContext, _overlayFactory, DisposeToken);
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _automationApiOrchestrator?.Dispose();
            _engineMulti.Dispose();
        }
    }
}
