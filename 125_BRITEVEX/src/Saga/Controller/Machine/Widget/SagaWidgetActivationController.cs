/*
 * Listens on the "Widgets" event bus topic and owns at most one SagaWidgetController at a time. A
 * GetWidgetContent request that lists the Saga widget type triggers a fetch of Saga lobby info. If
 * that info is non-empty and the request's view context is still alive, a widget controller is
 * created, attached as a child and asked to register the widget. A WidgetContentReleased event, or
 * disposal, removes that child again. Subscriptions are made in OnInitialize, not OnStart, so they
 * stay active across stop and start and end only on dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Annotations;
using XLog;
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Service;
using BRITEVEX.Widgets.API;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Threading;

namespace BRITEVEX.Saga.Controller.Machine.Widget
{
    [UsedImplicitly]
    [CommandBackendType(CommandConstants.IgnoreBackend)]
    [AdditionalResource(typeof(SagaResources))]
    public class SagaWidgetActivationController : ControllerBase
    {
        private readonly IEventBusSubscriber _eventBusSubscriber; 
        private readonly ISagaService _sagaService;
        private readonly IControllerFactory _controllerFactory;
        private readonly IThreadEnvironment _threadEnvironment;
        
        /// <summary>
        /// Holds both event bus subscriptions so OnDispose can end them together.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        
        /// <summary>
        /// Non-null from creation until removal. PrepareWidget treats it as the guard that keeps a
        /// second widget from being made.
        /// </summary>
        private SagaWidgetController _widgetController;
 
        public SagaWidgetActivationController(IEventBusSubscriber eventBusSubscriber, 
                                              ISagaService sagaService,
                                              IControllerFactory controllerFactory,
                                              IThreadEnvironment threadEnvironment)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _sagaService = sagaService;
            _controllerFactory = controllerFactory;
            _threadEnvironment = threadEnvironment;
        }

        protected override void OnInitialize()
        {
            // The filter lets through only requests whose WidgetTypes contains Saga. Other widget
            // requests never reach PrepareWidget.
            _subscriptions.Add(_eventBusSubscriber.Subscribe<GetWidgetRequest>("Widgets",
                                                                               "GetWidgetContent",
                                                                               PrepareWidget,
                                                                               p => p.WidgetTypes.Contains(WidgetType.Saga)));
            _subscriptions.Add(_eventBusSubscriber.SubscribeSimple("Widgets",
                                                                   "WidgetContentReleased",
                                                                   RemoveWidget));
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Subscriptions are disposed first so no new request can create a widget while the current
        /// one is being removed.
        /// </summary>
        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            RemoveWidget();
        }

        /// <summary>
        /// Uses async void because it is an event bus handler. The checks before the await are
        /// repeated after it. While the lobby info was loading, this controller may have been
        /// stopped, the view context may have died, or another request may already have created a
        /// widget.
        /// </summary>
        private async void PrepareWidget(GetWidgetRequest request)
        {
            if (_widgetController == null && request.ViewContext.IsAlive)
            {
                var lobbyInfo = await GetLobbyInfo();
                if (!IsControllerAlive) { return; }
                // Empty lobby info means there is nothing to show, so no widget controller is
                // made.
                if (lobbyInfo == SagaLobbyInfoModel.Empty)
                {
                    return;
                }
                
                if (!request.ViewContext.IsAlive || _widgetController != null)
                {
                    return;
                }
                // The field is set before RegisterWidget is awaited. Any request that arrives
                // during registration therefore sees a controller and leaves.
                _widgetController = _controllerFactory.CreateEx<SagaWidgetController>(null).Build();
                _widgetController.SetViewContext(request.ViewContext);
                AddController(_widgetController);
                await _widgetController.RegisterWidget(request, lobbyInfo);
            }
        }

        /// <summary>
        /// Removal does not run inline. It is passed to the thread environment's Marshal, which
        /// carries it out. Release events and disposal both use this route.
        /// </summary>
        private void RemoveWidget()
        {
            _threadEnvironment.Marshal(RemoveWidgetController);
        }
        
        /// <summary>
        /// Does nothing when no widget exists, so repeated release events and dispose after release
        /// are harmless.
        /// </summary>
        private void RemoveWidgetController()
        {
            if(_widgetController != null)
            {
                RemoveController(_widgetController);
                _widgetController = null;
            }
        }

        private Task<SagaLobbyInfoModel> GetLobbyInfo()
        {
            return _sagaService.GetSagaInfo();
        }
    }
}
