/*
 * Creates and removes the doors game widget controller in answer to widget bus events. A
 * "GetWidgetContent" request that lists the doors game widget type creates one
 * DoorsGameWidgetController with the request's view context and widget registrator, and starts it.
 * Further requests are ignored while that controller exists. A "WidgetContentReleased" event
 * disposes it through the thread environment. Disposing this controller disposes the widget
 * controller directly and drops both subscriptions.
 */
using System;
using System.Linq;
using Autofac;
using Core.Attributes;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DoorsGame.Widget;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.DoorsGame.Controller
{
    [Dependency]
    public class DoorsGameWidgetActivationController : ControllerBase
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(DoorsGameWidgetActivationController));

        private readonly IThreadEnvironment _threadEnvironment;
        private readonly IControllerFactory _controllerFactory;
        private readonly IEventBusSubscriber _eventBusSubscriber;

        /// <summary>
        /// Both bus subscriptions, created in OnInitialize and disposed together in OnDispose.
        /// </summary>
        private IDisposable[] _subscriptions;
        /// <summary>
        /// Started directly rather than added with AddController, so it is disposed here in
        /// RemoveWidgetController.
        /// </summary>
        private DoorsGameWidgetController _doorsGameWidgetController;

        public DoorsGameWidgetActivationController(IThreadEnvironment threadEnvironment,
                                                   IControllerFactory controllerFactory,
                                                   IEventBusSubscriber eventBusSubscriber)
        {
            _threadEnvironment = threadEnvironment;
            _controllerFactory = controllerFactory;
            _eventBusSubscriber = eventBusSubscriber;
        }

        protected override void OnInitialize()
        {
            // The content request is filtered to the doors game widget type. The release event has
            // no filter, so any release disposes the doors game widget controller.
            _subscriptions = new IDisposable[]
                             {
                                 _eventBusSubscriber.Subscribe<GetWidgetRequest>(
                                        "Widgets",
                                        "GetWidgetContent",
                                        PrepareWidget,
                                        p => p.WidgetTypes.Contains(WidgetType.DoorsGame)),

                                 _eventBusSubscriber.SubscribeSimple(
                                        "Widgets",
                                        "WidgetContentReleased",
                                        RemoveWidget)
                             };
        }

        protected override void OnStart()
        {
        }

        private void PrepareWidget(GetWidgetRequest request)
        {
            Log.Info("PrepareWidget");

            // A second request while a controller exists keeps the first one, with its original
            // view context and registrator.
            if (_doorsGameWidgetController == null)
            {
                _doorsGameWidgetController = _controllerFactory.CreateEx<DoorsGameWidgetController>()
                                                               .WithContext(request.ViewContext)
                                                               .Set(c =>
                                                                {
                                                                    c.WithWidgetRegistrator(request.WidgetRegistrator);
                                                                })
                                                               .Build();
                _doorsGameWidgetController.Start();
            }
        }

        private void RemoveWidget()
        {
            Log.Info("RemoveWidget");
            // Disposal is handed to the thread environment's Marshal rather than run directly in
            // the event handler.
            _threadEnvironment.Marshal(RemoveWidgetController);
        }

        private void RemoveWidgetController()
        {
            // The null check makes removal repeatable. A release after disposal, or OnDispose
            // after a release, does nothing.
            if (_doorsGameWidgetController != null)
            {
                _doorsGameWidgetController.Dispose();
                _doorsGameWidgetController = null;
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            RemoveWidgetController();
            _subscriptions.DisposeAll();
        }
    }
}
