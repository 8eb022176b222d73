/*
 * Creates and removes the clan widget in response to widget bus events. A GetWidgetContent request
 * that includes the clans widget type refreshes and reads the user's clan statuses and, if the
 * user is in a clan and no widget exists yet, builds and starts a ClanWidgetController for the
 * active clan. WidgetContentReleased stops and disposes that widget through the thread
 * environment, and OnDispose removes any live widget and disposes the subscriptions.
 */
using System;
using System.Linq;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Widget;
using BRITEVEX.Clans.API;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Widgets.API;
using XLog;
using LogManager = XLog.LogManager;
using Logger = XLog.Logger;

namespace BRITEVEX.Clans.Arena.Controller
{
    public class ClanWidgetActivationController : ControllerBase
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(ClanWidgetActivationController));

        private readonly IThreadEnvironment _threadEnvironment;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IControllerFactory _controllerFactory;
        private readonly IClansService _clansService;
        
        private IDisposable[] _subscriptions;
        
        /// <summary>
        /// At most one widget controller at a time; null means none is running.
        /// </summary>
        private ControllerBase _widgetController;

        public ClanWidgetActivationController(
            IThreadEnvironment threadEnvironment,
            IEventBusSubscriber eventBusSubscriber,
            IClansService clansService,
            IControllerFactory controllerFactory)
        {
            _threadEnvironment = threadEnvironment;
            
            _eventBusSubscriber = eventBusSubscriber;
            _clansService = clansService;
            _controllerFactory = controllerFactory;
        }

        public override bool HasFastInitialization
        {
            get { return true; }
        }

        protected override void OnInitialize()
        {
            _subscriptions = new[]
            {
                _eventBusSubscriber.Subscribe<GetWidgetRequest>(
                    "Widgets", "GetWidgetContent",
                    PrepareWidget,
                    req => req.WidgetTypes.Contains(WidgetType.FeatureClans)),
                _eventBusSubscriber.SubscribeSimple(
                    "Widgets", "WidgetContentReleased",
                    RemoveWidget),
            };

            Logger.Info($"Initialized with {_subscriptions.Length} subscriptions");
        }
        
        protected override void OnStart()
        {}
        
        /// <summary>
        /// The widget is built in the request's view context and given the request's registrator
        /// and the active clan's status model before Build.
        /// </summary>
        private ControllerBase CreateWidgetController(GetWidgetRequest request, ClanStatusModel clanStatusModel)
        {
            return _controllerFactory.CreateEx<ClanWidgetController>()
                .WithContext(request.ViewContext)
                .Set(c => c.WithData(request.WidgetRegistrator, clanStatusModel))
                .Build();
        }
        
        /// <summary>
        /// Being async void, its exceptions are not returned to the bus caller; the liveness checks
        /// after each await stop the work once the controller is no longer alive.
        /// </summary>
        private async void PrepareWidget(GetWidgetRequest request)
        {
            Logger.Info("PrepareWidget");
            await _clansService.RefreshUserClanStatuses();
            if (!IsControllerAlive)
            {
                return;
            }
            var userClanStatuses = await _clansService.GetUserClanStatuses();
            if (!IsControllerAlive)
            {
                return;
            }
            if (!userClanStatuses.IsInClan())
            {
                Logger.Info(LogCategory.Feature, "ClanWidgetActivationController: user isn't in clan");
                return;
            }
            // A request arriving while a widget exists is ignored rather than replacing it.
            if (_widgetController == null)
            {
                _widgetController = CreateWidgetController(request, userClanStatuses.GetActiveUserClan());
                _widgetController.Start();
            }
        }
        
        private void RemoveWidget()
        {
            Logger.Info("RemoveWidget");
            // Removal is marshalled through the thread environment instead of running directly on
            // the event's calling thread.
            _threadEnvironment.Marshal(RemoveWidgetController);
        }
        
        /// <summary>
        /// Stops, disposes and clears the widget; with no widget it does nothing, so a second call
        /// after removal has no effect.
        /// </summary>
        private void RemoveWidgetController()
        {
            if (_widgetController != null)
            {
                _widgetController.Stop();
                _widgetController.Dispose();
                _widgetController = null;
            }
        }

        protected override void OnStop()
        {}

        protected override void OnDispose()
        {
            // Here the widget is removed directly, not marshalled, before the subscriptions are
            // disposed.
            RemoveWidgetController();
            
            _subscriptions.DisposeAll();
        }
    }
}
