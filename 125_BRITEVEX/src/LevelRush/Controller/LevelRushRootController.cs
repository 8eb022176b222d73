/*
 * Root of the Level Rush feature. It owns a game state monitor child controller and turns event
 * bus messages into popups. Arena and slot lifecycle events reach the monitor as lobby, machine or
 * cleared state. A show-popup event opens the info popup controller under a repeatable
 * cancellation source, one at a time, and records its challenge id. Success and expiry events
 * cancel that info popup and show a result popup, the success one only for the recorded challenge
 * id. Subscriptions are made in OnStart and disposed in OnStop.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Autofac;

using EventBus;
using EventBus.Extensions;

using Monosyne;
using Monosyne.Ext;

using Messaging;

using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.LevelRush.API.Model;
using BRITEVEX.LevelRush.Command;

using XLog;

#endregion

namespace BRITEVEX.LevelRush.Controller
{
    public class LevelRushRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LevelRushRootController));
        
        private readonly ICommandFactory _commandFactory;
        private readonly IEventBusService _eventBusService;
        private readonly IControllerFactory _controllerFactory;
        /// <summary>
        /// Its token is given to each info popup controller. ForceCloseInfoPopup cancels it, which
        /// lets a result popup replace an open info popup.
        /// </summary>
        private readonly RepeatableCancellationTokenSource _infoPopupCts;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IObservableViewContext _observableViewContext;
        
        private List<IDisposable> _subscriptionTokens;
        
        /// <summary>
        /// Challenge id of the last info popup opened, or empty when none was opened or a result
        /// popup has used it. Example: showing "A" records "A"; a success for "A" matches, clears
        /// the id and shows the success popup; a repeated success for "A" then no longer matches.
        /// </summary>
        private string _currentChallengeId;
        /// <summary>
        /// Set while an info popup controller is awaited, so a second show event cannot open
        /// another one on top of it.
        /// </summary>
        private bool _isInfoPopupShowing;
        
        private LevelRushGameStateMonitorController _stateMonitorController;
        public LevelRushRootController(
            ICommandFactory commandFactory,
            IEventBusService eventBusService,
            IControllerFactory controllerFactory,
            IOverlayFactory overlayFactory,
            IObservableViewContext observableViewContext)
        {
            _commandFactory = commandFactory;
            _eventBusService = eventBusService;
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
            _observableViewContext = observableViewContext;
            _infoPopupCts = new RepeatableCancellationTokenSource();
            _subscriptionTokens = new List<IDisposable>();
            _currentChallengeId = string.Empty;
        }

        #region Controller overrides
        
        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // The monitor is created and added as a child before subscribing, so the arena and
            // slot handlers always have an instance to call.
            _stateMonitorController = _controllerFactory.CreateEx<LevelRushGameStateMonitorController>().Build();
            AddController(_stateMonitorController);
            
            SubscribeToEventBus();
        }

        protected override void OnStop()
        {
            UnsubscribeFromEventBus();
        }
        
        protected override void OnDispose()
        {
        }
        #endregion

        private void SubscribeToEventBus()
        {
            _subscriptionTokens = new List<IDisposable>
            {
                _eventBusService.SubscribeSimple(
                    "BRITEVEX.Arena",
                    "ArenaReady",
                    OnArenaReady),
                _eventBusService.SubscribeSimple(
                    "BRITEVEX.Arena",
                    "ArenaComplete",
                    OnArenaClosed),
                _eventBusService.Subscribe<int>(
                    "BRITEVEX.Machines:SlotActivities", "SlotReady", 
                    OnSlotReady),
                _eventBusService.SubscribeSimple(
                    "BRITEVEX.Machines:SlotActivities", "SlotDisposed",
                    OnSlotClosed),
                _eventBusService.Subscribe<LevelRushModel>(
                    "LevelRushTopic",
                    "LevelRushShowPopupEvent",
                    OnShowLevelRushPopup),
                _eventBusService.SubscribeSimple(
                    "LevelRushTopic",
                    "LevelRushExpiredEvent",
                    OnLevelRushFailed),
                _eventBusService.Subscribe<LevelRushSuccessModel>(
                    "LevelRushTopic",
                    "LevelRushSuccessEvent",
                    OnShowSuccessPopup)
            };
        }

        private void UnsubscribeFromEventBus()
        {
            _subscriptionTokens.DisposeAll();
            _subscriptionTokens.Clear();
        }
        
        private void OnArenaReady()
        {
            _stateMonitorController.SetArenaState();
        }

        /// <summary>
        /// Arena completion and slot disposal both clear the state, so leaving either place turns
        /// notifications off through the monitor.
        /// </summary>
        private void OnArenaClosed()
        {
            _stateMonitorController.ClearGameState();
        }
        
        private void OnSlotReady(int slotId)
        {
            _stateMonitorController.SetSlotState();
        }

        private void OnSlotClosed()
        {
            _stateMonitorController.ClearGameState();
        }
        
        private async void OnShowLevelRushPopup(LevelRushModel model)
        {
            if (!IsControllerAlive)
            {
                return;
            }
            
            Log.Info("Show Level Rush info popup received.");

            // The popup opens only when the view context can show and no info popup is up.
            // Otherwise the event is dropped, not queued.
            if (_observableViewContext.CanViewContextShow && !_isInfoPopupShowing)
            {
                // Logs the previous challenge id, because the new one is assigned afterwards.
                Log.Info($"Current location = {GetCurrentLocation()}, challenge id = {_currentChallengeId}");
                
                _isInfoPopupShowing = true;
                _currentChallengeId = model.ChallengeId;
                
                await ShowLevelRushInfoPopup(model);
                
                // Reset when the info popup controller's task ends, whether the popup was closed
                // or cancelled by ForceCloseInfoPopup.
                _isInfoPopupShowing = false;
            }
        }

        private Task ShowLevelRushInfoPopup(LevelRushModel model)
        {
            // The model is handed over in the configure callback. An info popup controller that
            // still holds the Empty model completes without showing anything.
            return this.CreateAndAddController<LevelRushInfoPopupController, Unit>(
                _controllerFactory,
                _overlayFactory,
                c =>
                {
                    c.SetModel(model);
                },
                viewContext: _observableViewContext.ViewContext,
                token: _infoPopupCts.Token);
        }
        
        private async void OnShowSuccessPopup(LevelRushSuccessModel levelRushSuccessModel)
        {
            if (!IsControllerAlive)
            {
                return;
            }
            
            Log.Info("Show Level Rush success popup.");

            // Success is shown only for the challenge whose info popup was last opened. Other
            // challenge ids are ignored.
            if (_observableViewContext.CanViewContextShow && 
                _currentChallengeId == levelRushSuccessModel.ChallengeId)
            {
                Log.Info($"Current location = {GetCurrentLocation()}, challenge id = {_currentChallengeId}");
                
                // Cleared before the awaits, so a repeated success event for the same id no longer
                // matches.
                _currentChallengeId = string.Empty;
                ForceCloseInfoPopup();
                await ShowLevelRushSuccessPopup(levelRushSuccessModel);
            }
        }

        private Task ShowLevelRushSuccessPopup(LevelRushSuccessModel levelRushSuccessModel)
        {
            // Result popups use the root's StopToken, not the info popup token, so
            // ForceCloseInfoPopup does not close them.
            return _commandFactory.Get<LevelRushSuccessPopupCommand>().Execute(
                levelRushSuccessModel, 
                _observableViewContext.ViewContext, 
                StopToken);
        }
        
        /// <summary>
        /// Expiry carries no challenge id, so the recorded id is used and then cleared. If no info
        /// popup was opened, the fail popup receives an empty id.
        /// </summary>
        private async void OnLevelRushFailed()
        {
            if (!IsControllerAlive)
            {
                return;
            }
            
            Log.Info("Show Level Rush failure popup.");
            
            if (_observableViewContext.CanViewContextShow)
            {
                Log.Info($"Current location = {GetCurrentLocation()}, challenge id = {_currentChallengeId}");

                var challengeId = _currentChallengeId;
                _currentChallengeId = string.Empty;
                ForceCloseInfoPopup();
                await ShowLevelRushFailedPopup(challengeId);
            }
        }
        
        private Task ShowLevelRushFailedPopup(string challengeId)
        {
            return _commandFactory.Get<LevelRushFailPopupCommand>().Execute(
                _observableViewContext.ViewContext, 
                StopToken,
                challengeId);
        }

        private void ForceCloseInfoPopup()
        {
            Log.Info("Force close Level Rush info popup because result popup received.");
            // Cancels the token that the info popup controller was created with, ending that popup
            // before the result popup is shown.
            _infoPopupCts.Cancel();
        }

        /// <summary>
        /// Any application state other than Lobby is reported as "Machine".
        /// </summary>
        private string GetCurrentLocation()
        {
            return _observableViewContext.ViewContextApplicationState != 
                   SF.Common.GameState.ApplicationState.Lobby 
                ? "Machine" 
                : "Lobby";
        }
    }
}
