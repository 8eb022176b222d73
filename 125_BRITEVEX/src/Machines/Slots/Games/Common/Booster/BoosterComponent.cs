/*
 * Owns the configured boosters and tracks at most one active booster. Configure must be called
 * before OnStart, which iterates the boosters. OnStart hooks free-spin and game state machine
 * events and initializes every booster with the root scene, this component as popup presenter and
 * the start response. It then makes the first booster whose restore succeeds active, and
 * subscribes to booster rewards on the event bus. Rewards are offered to the boosters in order
 * until one accepts. End checks either redraw the active booster or clear it, restore the bet mode
 * and dispatch "EndBooster".
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Core.Controllers.Infra.Events;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Machines.UI;
using Unit = Monosyne.Unit;
using EventBus;
using BRITEVEX.Machines.Controllers.Events;
using Monosyne.Fsm;

namespace BRITEVEX.Machines.Slots.Games.Common.Booster
{
    public class BoosterComponent : SlotComponentBase, IBoosterPopupPresenter
    {
        /// <summary>
        /// Slot event names: start and end are dispatched here, and a "CheckBoosterEnd" event from
        /// elsewhere triggers an end check.
        /// </summary>
        private const string StartBoosterEvent = "StartBooster";
        private const string EndBoosterEvent = "EndBooster";
        private const string CheckEndBoosterEvent = "CheckBoosterEnd";
        
        private readonly IEventBusService _eventBusService;
        private readonly MachinesUIFactory _uiFactory;
        private readonly IOverlayFactory _loadingOverlayFactory;
        private readonly BetManager _betManager;
        private readonly MultiEngineReelEngineComponent _multiEngineReelEngineComponent;
        private IDisposable _subscription;
        private IBooster[] _boosters;
        /// <summary>
        /// Null when no booster runs; only this booster gets response updates, pause and resume
        /// calls and end checks.
        /// </summary>
        private IBooster _activeBooster;
        private MachinesEventAggregator _machinesEventAggregator;

        public BoosterComponent(
            IEventBusService eventBusService,
            MachinesUIFactory uiFactory,
            IOverlayFactory loadingOverlayFactory,
            MachinesEventAggregator machinesEventAggregator,
            BetManager betManager,
            MultiEngineReelEngineComponent multiEngineReelEngineComponent)
        {
            _eventBusService = eventBusService;
            _uiFactory = uiFactory;
            _loadingOverlayFactory = loadingOverlayFactory;
            _machinesEventAggregator = machinesEventAggregator;
            _betManager = betManager;
            _multiEngineReelEngineComponent = multiEngineReelEngineComponent;
        }

        public void Configure(params IBooster[] boosters)
        {
            _boosters = boosters;
        }

        protected override void OnStart()
        {
            GameEnvironment.SlotState.StartGeneralFreeSpins += OnStartFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins += OnStopFreeSpins;
            GameEnvironment.GameStateMachine.BonusToIdle.Triggered += OnBonusToIdle;
            // Both transitions hand the current response to the active booster, so later checks
            // read fresh data.
            GameEnvironment.GameStateMachine.MakeRequestToStopBonus.Triggered += UpdateResponse;
            GameEnvironment.GameStateMachine.StopToBonus.Triggered += UpdateResponse;
            
            foreach (var booster in _boosters)
            {
                booster.Initialize(GameEnvironment.RootScene, this, StartGameResponse, _machinesEventAggregator, SceneFactory, _betManager, _multiEngineReelEngineComponent, StopToken);
            }

            // The first booster that restores wins, and the break leaves the others inactive.
            foreach (var booster in _boosters)
            {
                if (booster.ProcessRestore())
                {
                    _activeBooster = booster;
                    _betManager.SetBetsFeaturesMode(BetsFeaturesMode.All);
                    GameEnvironment.SlotEventDispatcher.Dispatch(new SimpleEventWithId(StartBoosterEvent));
                    break;
                }
            }

            // Disposed in OnStop together with the removal of the event handlers.
            _subscription = _eventBusService.Subscribe<object>("BRITEVEX.BonusGame", "BoosterBonusRewardGiven", BonusRewardGiven);
        }

        protected override void OnStop()
        {
            GameEnvironment.SlotState.StartGeneralFreeSpins -= OnStartFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins -= OnStopFreeSpins;
            GameEnvironment.GameStateMachine.BonusToIdle.Triggered -= OnBonusToIdle;
            GameEnvironment.GameStateMachine.MakeRequestToStopBonus.Triggered -= UpdateResponse;
            GameEnvironment.GameStateMachine.StopToBonus.Triggered -= UpdateResponse;
            _subscription.Dispose();
        }

        protected override bool HandleEvent(IEvent e)
        {
            // An end check runs after the end-of-free-spins popup when the current response
            // triggers a BOOSTER feature, or on a "CheckBoosterEnd" event. The base handler runs
            // in every case.
            if ((e is EndFreeSpinPopupCompleteEvent && CurrentResponse.FeaturesTrigger.ByWinType(GameNRE.Model.FeaturesType.BOOSTER).Any())
                || SimpleEventWithId.IsSimpleEvent(e, CheckEndBoosterEvent))
            {
                CheckIfBoosterEnded();
            }
            return base.HandleEvent(e);
        }

        private void UpdateResponse(Monosyne.Events.Event e)
        {
            _activeBooster?.SetResponse(CurrentResponse);
        }

        /// <summary>
        /// Checks for the end without refreshing the response, relying on the one set on the bonus
        /// transitions. It then dispatches "LockBet" whether the booster ended or not.
        /// </summary>
        private void OnBonusToIdle(Monosyne.Events.Event e)
        {
            if (_activeBooster != null)
            {
                CheckIfBoosterEnded(false);
                GameEnvironment.SlotEventDispatcher.Dispatch(new SimpleEventWithId("LockBet"));
            }
        }

        /// <summary>
        /// Resume(false) first redraws from the old response. After the swap, Resume(true) returns
        /// without redrawing when the new progress is 0, so the first redraw stays visible.
        /// </summary>
        private void OnStopFreeSpins(SpinResponseEx response)
        {
            _activeBooster?.Resume(false);
            _activeBooster?.SetResponse(response);
            _activeBooster?.Resume(true);
        }

        private void OnStartFreeSpins(SpinResponseEx response)
        {
            _activeBooster?.Pause();
        }

        /// <summary>
        /// Each booster gets the current response before the reward is offered. If a booster
        /// accepts after the controller has stopped, it is not recorded and the loop moves on to
        /// the next booster.
        /// </summary>
        private async void BonusRewardGiven(object obj)
        {
            foreach (var booster in _boosters)
            {
                booster.SetResponse(CurrentResponse);
                if (await booster.ProcessReward(obj) && IsControllerAlive)
                {
                    _activeBooster = booster;
                    GameEnvironment.SlotEventDispatcher.Dispatch(new SimpleEventWithId(StartBoosterEvent));
                    GameEnvironment.SlotEventDispatcher.Dispatch(new SimpleEventWithId("LockBet"));
                    break;
                }
            }
        }

        /// <summary>
        /// While the active booster is still active it is only redrawn. Otherwise the bet mode goes
        /// back to Available and "ActualizeBet" is published, and "EndBooster" is dispatched only
        /// after EndBooster has finished.
        /// </summary>
        private async void CheckIfBoosterEnded(bool updateResponse = true)
        {
            if (_activeBooster != null)
            {
                if (updateResponse)
                    _activeBooster.SetResponse(CurrentResponse);

                if (_activeBooster.IsActive())
                {
                    _activeBooster.Update();
                }
                else
                {
                    _betManager.SetBetsFeaturesMode(BetsFeaturesMode.Available);
                    _eventBusService.PublishSimple("InternalSlot", "ActualizeBet");
                    // _activeBooster is cleared before EndBooster is awaited, so a second end
                    // check during the await does not see the same booster again.
                    var endingBooster = _activeBooster;
                    _activeBooster = null;
                    await endingBooster.EndBooster();
                    GameEnvironment.SlotEventDispatcher.Dispatch(new SimpleEventWithId(EndBoosterEvent));
                }
            }
        }

        Task<T> IBoosterPopupPresenter.CreatePopup<T>(string path)
        {
            // Popups are built through the UI factory with the standard scene version.
            return _uiFactory.CreateAndInitializeAsync<T>(path, SceneVersion.Standard, default);
        }

        /// <summary>
        /// Shows the popup with a fade of the given coefficient (0.8 by default), without fade
        /// animation, and scales it to the view's X scale.
        /// </summary>
        async Task IBoosterPopupPresenter.ShowPopup(PopupV3<Unit> popup, float fade = 0.8f)
        {
            await this.CreateAndShowPopup(
                _loadingOverlayFactory,
                () => popup,
                showingBehavior: new GenericShowingBehavior<AbstractNode>
                                 {
                                     Flags = ShowingBehaviorOptions.Fade | ShowingBehaviorOptions.Scale
                                 }
                    .ConfigureFade(setting =>
                                   {
                                       setting.FadeCoefficient = fade;
                                       setting.Animate = false;
                                   })
                    .ConfigureScale(setting =>
                                    {
                                        setting.ScaleTo = GameViewContext.View.TransformModel.Scale.X;
                                    }));
        }
    }
}
