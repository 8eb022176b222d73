/*
 * Keeps the scene's info button usable only while the reels are idle. A touch-up on the button,
 * found by name during initialization, dispatches a slot event asking for the bet-choice popup.
 * Spin, autospin and free-spin starts turn a flag off and move the button to its "dis" state. When
 * a spin stops, the flag and the "up" state come back only if no free spin follows and autospins
 * are off. Handlers are attached in OnStart and detached in OnStop, so the button lookup in
 * OnInitialize must find a node before OnStart runs.
 */
using IChannelControllable = BRITEVEX.AnimationPlayer.Contracts.IChannelControllable;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Events;
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Games.Game488.Slot.BetSelection
{
    internal class ChasingFirefliesBetSelectionButtonInfoComponent : SlotComponentBase
    {
        /// <summary>
        /// Taken once from the injected component at construction; every button state change is
        /// played through one of its temporary channels.
        /// </summary>
        private readonly IChannelControllable _animationPlayer;

        private ButtonNode _betPopupButton;
        /// <summary>
        /// Starts true so the button works before the first spin; the click handler checks this
        /// flag, so whether a tap is accepted does not depend on the button's visual state.
        /// </summary>
        private bool _interactable = true;

        public ChasingFirefliesBetSelectionButtonInfoComponent( AnimationPlayerComponent animationPlayerComponent )
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _betPopupButton = GameEnvironment.RootScene.BfSearch< ButtonNode >( "btn_info" );
        }

        protected override void OnStart()
        {
            base.OnStart();

            _betPopupButton.TouchEvent += OnPopupButtonClicked;

            StateMachine.BeginMakeRequest.Entering += OnStartSpin;
            StateMachine.Stop.Exited += OnStopSpin;

            GameEnvironment.SlotState.StartFreeSpins += OnStartFreeSpins;
            GameEnvironment.SlotState.StopFreeSpins += OnStopFreeSpins;

            GameEnvironment.SlotState.StartAutospins += OnStartSpin;
            GameEnvironment.SlotState.StopAutospins += OnStopSpin;
        }

        protected override void OnStop()
        {
            _betPopupButton.TouchEvent -= OnPopupButtonClicked;

            StateMachine.BeginMakeRequest.Entering -= OnStartSpin;
            StateMachine.Stop.Exited -= OnStopSpin;

            GameEnvironment.SlotState.StartFreeSpins -= OnStartFreeSpins;
            GameEnvironment.SlotState.StopFreeSpins -= OnStopFreeSpins;

            GameEnvironment.SlotState.StartAutospins -= OnStartSpin;
            GameEnvironment.SlotState.StopAutospins -= OnStopSpin;

            base.OnStop();
        }

        private void OnPopupButtonClicked( WidgetNode button, AbstractTouchEvent e )
        {
            // Only the touch-up phase counts; for down and other touch events the cast gives null
            // and nothing is dispatched.
            var upEvent = e as UpEvent;
            if ( upEvent != null && _interactable )
            {
                new DispatchEventCommand( GameEnvironment.SlotEventDispatcher, new SlotEventDispatcher.SimpleEventWithId( "ShowStartBetChoosePopupEvent" ) ).Execute();
            }
        }

        private void OnStartSpin()
        {
            _interactable = false;

            _animationPlayer.PlayInTemporaryChannel( new ChangeStateAction( "dis", () => _betPopupButton.StateMachine ) );
        }

        private void OnStopSpin()
        {
            // While autospins run or another free spin is due, the button stays disabled; for
            // example, after a round that awards free spins NextSpinWillBeFreeSpin is true, so
            // this stop leaves the flag false.
            if ( !CurrentResponse.Spin.NextSpinWillBeFreeSpin && !GameEnvironment.SlotState.IsAutospins )
            {
                _interactable = true;

                _animationPlayer.PlayInTemporaryChannel( new ChangeStateAction( "up", () => _betPopupButton.StateMachine ) );
            }
        }

        /// <summary>
        /// Free-spin and autospin events reuse the plain spin handlers, so every path follows the
        /// same disable and enable rule.
        /// </summary>
        private void OnStartFreeSpins( SpinResponseEx response )
        {
            OnStartSpin();
        }

        private void OnStopFreeSpins( SpinResponseEx response )
        {
            OnStopSpin();
        }
    }
}
