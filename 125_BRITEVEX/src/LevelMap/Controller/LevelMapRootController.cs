/*
 * Root controller of the Level Map feature that links event bus messages to the map popup and the
 * lobby widget. On initialize it subscribes to the back-to-lobby, open-map and availability
 * messages, then awaits the user state check. It stores the result in the repository and, only if
 * the check passed, starts following view context changes. While the view is in the lobby it keeps
 * one widget child controller, rebuilt on each view context change. Opening the map reruns the
 * popup while it asks to proceed, and losing availability or disposal drops the subscriptions.
 */
using System;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.LevelMap.API;
using BRITEVEX.LevelMap.Commands;
using BRITEVEX.LevelMap.MapPopup;
using BRITEVEX.LevelMap.Repository;
using BRITEVEX.LevelMap.Util;
using BRITEVEX.LevelMap.Widget;
using XLog;
using static SF.Common.Logging.LogCategory;

namespace BRITEVEX.LevelMap.Controller
{
    public class LevelMapRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LevelMapRootController));

        private readonly ICommandFactory _commandFactory;
        private readonly IEventBusService _eventBusService;
        private readonly ILevelMapRepository _levelMapRepository;
        private readonly SingleControllerBuilder _singleControllerBuilder;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IControllerFactory _controllerFactory;
        /// <summary>
        /// Filled at the start of OnInitialize and disposed together by RemoveSubscriptions.
        /// </summary>
        private IDisposable[] _levelMapSubscriptions;
        /// <summary>
        /// The one widget child currently added, or null outside the lobby and after removal.
        /// </summary>
        private LevelMapWidgetController _widgetController;

        public LevelMapRootController(
            ICommandFactory commandFactory,
            IEventBusService eventBusService,
            ILevelMapRepository levelMapRepository,
            SingleControllerBuilder singleControllerBuilder,
            IObservableViewContext observableViewContext,
            IControllerFactory controllerFactory)
        {
            _commandFactory = commandFactory;
            _eventBusService = eventBusService;
            _levelMapRepository = levelMapRepository;
            _singleControllerBuilder = singleControllerBuilder;
            _observableViewContext = observableViewContext;
            _controllerFactory = controllerFactory;
        }

        /// <summary>
        /// Because this is async void, the bus subscriptions are live before the await, so messages
        /// can arrive while the user check is still pending.
        /// </summary>
        protected override async void OnInitialize()
        {
            _levelMapSubscriptions = new[]
            {
                _eventBusService.SubscribeSimple(
                    "BRITEVEX.Arena",
                    "BackToLobbySuccess",
                    OnBackToLobbySuccess),
                _eventBusService.Subscribe<LevelMapOpenSource>(
                    "LevelMap",
                    "OpenLevelMap",
                    OpenLevelMap),
                _eventBusService.Subscribe<bool>(
                    "LevelMap",
                    "LevelMapAvailabilityChanged",
                    OnLevelMapAvailabilityChanged)
            };

            bool isUserVerified = await _commandFactory.Get<LevelMapCheckUserStateCommand>().Execute();
            // Written before the view context hook, so OpenLevelMap sees the result; if the check
            // fails, the bus subscriptions stay but the view context hook is not added, so no
            // widget is built here.
            _levelMapRepository.SetLevelMapAvailability(isUserVerified);
            if (isUserVerified)
            {
                _observableViewContext.ViewContextChanged += OnViewContextChanged;
            }
        }

        private void OnLevelMapAvailabilityChanged(bool isAvailable)
        {
            // Only a loss of availability is handled; a true value does nothing and does not
            // resubscribe.
            if (!isAvailable)
            {
                RemoveSubscriptions();
                TryRemoveExistedWidgetController();
            }
        }

        private void OnBackToLobbySuccess()
        {
            // The scroll target is used once: it is published and then reset, so a later return to
            // the lobby does nothing until a new target is set.
            if (_levelMapRepository.HasTargetMachineId)
            {
                _eventBusService.Publish("BRITEVEX.Arena", "ScrollToMachine", _levelMapRepository.TargetMachineId);
                _levelMapRepository.ResetTargetMachineId();
            }
        }

        protected override void OnStart()
        {
        }

        private void OnViewContextChanged()
        {
            // The old widget is removed first, so at most one exists, and any state other than
            // Lobby leaves none.
            TryRemoveExistedWidgetController();

            if (_observableViewContext.ViewContextApplicationState == ApplicationState.Lobby)
            {
                var controller = _controllerFactory.CreateEx<LevelMapWidgetController>().Build();
                controller.SetViewContext(_observableViewContext.ViewContext);
                AddController(controller);
                _widgetController = controller;
            }
        }

        private void TryRemoveExistedWidgetController()
        {
            if (_widgetController != null)
            {
                RemoveController(_widgetController);
                _widgetController = null;
            }
        }

        private async void OpenLevelMap(LevelMapOpenSource openSource)
        {
            Log.Info($"Open LevelMap requested from source {openSource}");
            if (!_levelMapRepository.IsLevelMapAvailable)
            {
                // When the map is unavailable an error popup is shown instead, and no closed
                // message is published on this path.
                await _commandFactory.Get<LevelMapShowErrorPopupCommand>().Execute(
                    new InvalidOperationException("Level Map popup displaying was CANCELLED. User status is not confirmed."),
                    ViewContext, StopToken);
                return;
            }

            var parameters = new LevelMapPopupParameters(openSource);
            LevelMapPopupResult result;
            do
            {
                // Each pass builds one popup and waits for its result; a result with NeedProceed
                // set opens it again with the same parameters, and a null result ends the loop.
                result = await _singleControllerBuilder.BuildAndWait<LevelMapPopupController, LevelMapPopupParameters, LevelMapPopupResult>(this,
                    parameters,
                    StopToken);
            } while (result != null && result.NeedProceed);
            
            Log.Info($"LevelMap closed with result {result}");
            // Published on every path that gets past the availability check, whatever the result
            // was.
            _eventBusService.PublishSimple("LevelMap", "LevelMapPopupClosed");
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            RemoveSubscriptions();
        }

        /// <summary>
        /// Called both when availability is lost and on dispose, so on that path it runs twice.
        /// </summary>
        private void RemoveSubscriptions()
        {
            _levelMapSubscriptions.DisposeAll();
            _observableViewContext.ViewContextChanged -= OnViewContextChanged;
        }
    }
}
