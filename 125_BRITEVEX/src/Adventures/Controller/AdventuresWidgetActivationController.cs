/*
 * Creates and removes the adventures widget controller in response to widget event-bus messages.
 * On initialization it subscribes to GetWidgetContent requests that list the Adventures widget
 * type, and to WidgetContentReleased. A request builds an AdventuresWidgetController from the
 * orchestrator's machines component context and starts it. A release disposes that controller
 * through the thread environment's Marshal. At most one widget controller exists at a time, and
 * disposing this controller also ends the widget and both subscriptions.
 */
using System;
using System.Linq;
using Autofac;
using EventBus;
using EventBus.Extensions;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using BRITEVEX.Adventures.Widget;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Widgets.API;
using XLog;

namespace BRITEVEX.Adventures.Controller
{
    public class AdventuresWidgetActivationController : ControllerBase
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(AdventuresWidgetActivationController));

        private readonly IThreadEnvironment _threadEnvironment;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IModulesOrchestrator _orchestrator;

        private IDisposable[] _subscriptions;
        private ControllerBase _widgetController;
        
        public override bool HasFastInitialization => true;

        public AdventuresWidgetActivationController(
            IThreadEnvironment threadEnvironment,
            IEventBusSubscriber eventBusSubscriber,
            IModulesOrchestrator orchestrator)
        {
            _threadEnvironment = threadEnvironment;
            _eventBusSubscriber = eventBusSubscriber;
            _orchestrator = orchestrator;
        }
        
        private ControllerBase CreateWidgetController(GetWidgetRequest request)
        {
            // The controller factory is resolved from the orchestrator's MachinesComponentContext,
            // and the request's view context, registrator and flow are passed into the widget
            // controller.
            return _orchestrator.MachinesComponentContext.Resolve<IControllerFactory>()
                .CreateEx<AdventuresWidgetController>()
                .WithContext(request.ViewContext)
                .Set(c => c.WithData(request.WidgetRegistrator, request.WidgetFlow))
                .Build();
        }

        protected override void OnInitialize()
        {
            // The filter keeps requests that do not list WidgetType.Adventures from ever reaching
            // PrepareWidget.
            _subscriptions = new[]
            {
                _eventBusSubscriber.Subscribe<GetWidgetRequest>("Widgets", "GetWidgetContent",
                    PrepareWidget, p => p.WidgetTypes.Contains(WidgetType.Adventures)),
                _eventBusSubscriber.SubscribeSimple("Widgets", "WidgetContentReleased", RemoveWidget)
            };

            Logger.Info($"Initialized with {_subscriptions.Length} subscriptions");
        }

        protected override void OnStart()
        {
        }

        private void PrepareWidget(GetWidgetRequest request)
        {
            Logger.Info($"{nameof(PrepareWidget)}");

            // Requests that arrive while a widget controller exists are ignored, even if they
            // carry a different view context.
            if (_widgetController == null)
            {
                _widgetController = CreateWidgetController(request);
                _widgetController.Start();
            }
        }

        private void RemoveWidget()
        {
            Logger.Info($"{nameof(RemoveWidget)}");
            // Removal goes through IThreadEnvironment.Marshal, while creation runs directly in the
            // subscription callback.
            _threadEnvironment.Marshal(RemoveWidgetController);
        }
        
        private void RemoveWidgetController()
        {
            if (_widgetController != null)
            {
                _widgetController.Dispose();
                _widgetController = null;
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // The widget controller is disposed before the subscriptions that create and release
            // it.
            RemoveWidgetController();
            
            _subscriptions.DisposeAll();
        }
    }
}
