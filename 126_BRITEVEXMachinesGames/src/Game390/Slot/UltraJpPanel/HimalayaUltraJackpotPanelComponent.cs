/*
 * Controls the "unlock" button and a tooltip that tell the player the minimum total bet for bet
 * range 1. While range 1 is selected, the tooltip and button are hidden. Otherwise the tooltip is
 * offered when the game is idle. The button is disabled during spins, autospins, pending free
 * spins or after a MultiJackpot win, and shown after a regular spin or when free spins stop.
 * Pressing the button raises the total bet to at least that minimum. State comes from HandleEvent,
 * spin stop and free-spin stop callbacks, and a one-shot timer that retries the tooltip after
 * stops, range changes and initialization.
 */
using System;
using Core.Controllers.Infra.Events;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Tooltips.Contracts;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Events;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.SlotEventDispatcher.EventData;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.TextValueFormatter.Implementation.Implementation.JustContainCreator;

namespace BRITEVEX.Machines.Games.Game390.Slot.UltraJpPanel {
    public class HimalayaUltraJackpotPanelComponent : SlotComponentBase {
        private readonly IBetRange _betRange;
        private readonly BetCalculator _betCalculator;
        private readonly RangeFormatContainer _rangeFormatContainer;

        private const string ShowUltraJp = "ShowTooltipUltraJackpotEvent";
        private const string HideUltraJp = "HideTooltipUltraJackpotEvent";

        /// <summary>
        /// The bet range that counts as unlocked; it is fixed to 1 in the constructor.
        /// </summary>
        private readonly int _betRangeIdForUltraJp;

        private HimalayaUltraJackpotButton _ultrsJackpotButton;
        private FeaturesEventDto _featuresEventDto;

        /// <summary>
        /// A one-shot timer that retries showing the tooltip; it is started after stops, range
        /// changes and init, and stopped at spin start and when the tooltip shows.
        /// </summary>
        private GameTimer _autoShowTimer;
        /// <summary>
        /// Set after a spin stops while MultiJackpot is available; it keeps the button disabled
        /// until a close-popup event clears it.
        /// </summary>
        private bool _lockEnableJpBtn;
        /// <summary>
        /// Set by ReelsActionStartEvent and cleared by StopSpin.
        /// </summary>
        private bool _isSpining;

        public HimalayaUltraJackpotPanelComponent(
            BetCalculator betCalculator,
            IBetRange betRange ) {
            _betRange = betRange;
            _betCalculator = betCalculator;
            _rangeFormatContainer = new DefaultRangeFormatContainer();

            _betRangeIdForUltraJp = 1;
        }

        protected override void OnInitialize() {
            base.OnInitialize();
            _lockEnableJpBtn = false;
            _ultrsJackpotButton = new HimalayaUltraJackpotButton(
                GameEnvironment.RootScene.BfSearch<ButtonNode>( "unlock" ) );
            _autoShowTimer = new GameTimer( 4000, GameTimer.TimerMode.Once );
            // The timer is stopped right after creation so it only runs once Start is called.
            _autoShowTimer.Stop();
        }

        protected override void OnStart() {
            base.OnStart();

            _autoShowTimer.Elapsed += TryShowTooltip;
            _ultrsJackpotButton.ButtonTouched += OnBtnTouched;

            // StopSpin runs both when autospins stop and when the state machine enters Stop.
            GameEnvironment.SlotState.StopAutospins += StopSpin;
            GameEnvironment.SlotState.StopFreeSpins += StopFreeSpins;

            StateMachine.Stop.Entered += StopSpin;
        }

        protected override void OnStop() {
            _autoShowTimer.Elapsed -= TryShowTooltip;
            _ultrsJackpotButton.ButtonTouched -= OnBtnTouched;

            GameEnvironment.SlotState.StopAutospins -= StopSpin;
            GameEnvironment.SlotState.StopFreeSpins -= StopFreeSpins;

            StateMachine.Stop.Entered -= StopSpin;

            _autoShowTimer.Stop();

            base.OnStop();
        }

        protected override void OnDispose() {
            _ultrsJackpotButton.Dispose();
            base.OnDispose();
        }

        private void OnBtnTouched() {
            // The minimum total bet of range 1 is passed as the lower bound for the new bet.
            _betCalculator.ChangeTotalBetHigherOrEqualThen( _betRange.GetMinTotalBetByRangeId( _betRangeIdForUltraJp ) );
        }

        protected override bool HandleEvent( IEvent e ) {
            // The features data is cached without returning, so the same event still goes through
            // the checks below and to the base class.
            if( e is FeatureBuilderEvent featureBuilderEvent ) {
                _featuresEventDto = featureBuilderEvent.FeaturesEventDto;
            }

            // Closing a machine popup lifts the jackpot lock, so the button can be enabled again.
            if( SimpleEventWithId.TryGetSimpleEventData( e, "CloseMachinePopupEventId", out StringEventData _ ) ) {
                _lockEnableJpBtn = false;
                UpdateUltraJpBtn( false );
            }

            if( SimpleEventWithId.TryGetSimpleEventData( e, "BetRangeSelectedIndexChangedEvent",
                out IntEventData _ ) ) {
                _autoShowTimer.Start();
                BetManagerOnTotalBetChanged();
                // Handled events return false without going to the base handler.
                return false;
            }

            if( e is ReelsActionStartEvent ) {
                StartSpin();
                return false;
            }

            if( SimpleEventWithId.IsSimpleEvent( e, "AddInitAnimationsEvent" ) ) {
                InitGameOnEntered();
                _autoShowTimer.Start();
                BetManagerOnTotalBetChanged();
                return false;
            }

            return base.HandleEvent( e );
        }

        private void BetManagerOnTotalBetChanged() {
            // In the unlock range the tooltip is hidden; otherwise showing is attempted, which
            // still depends on IsFreeForShowTooltip.
            if( IsValidBetForUltraJp ) {
                HideTooltip();
            } else {
                TryShowTooltip();
            }

            UpdateUltraJpBtn( false );
        }

        private void StartSpin() {
            _autoShowTimer.Stop();

            _isSpining = true;
            HideTooltip();
            UpdateUltraJpBtn( false );
        }

        private void StopSpin() {
            _autoShowTimer.Start();
            _isSpining = false;

            // The lock is taken from the most recent cached features data, so it is false if no
            // FeatureBuilderEvent has arrived yet.
            _lockEnableJpBtn = IsJackPotWon();

            UpdateUltraJpBtn( false );
        }

        private void StopFreeSpins( SpinResponseEx obj ) {
            // Passing true allows Show even though the last spin was not a regular spin.
            UpdateUltraJpBtn( true );
        }

        /// <summary>
        /// The checks apply in order: unlock range hides the button; busy states disable it;
        /// otherwise it is shown only after a regular spin or free-spin stop. For example, range 0,
        /// idle, after a free spin with no popup flag leaves the button unchanged.
        /// </summary>
        private void UpdateUltraJpBtn( bool isFreeSpinPopupShowed ) {
            if( IsValidBetForUltraJp ) {
                _ultrsJackpotButton.Hide();
            } else if( GameEnvironment.SlotState.IsAutospins || CurrentResponse.Spin.NextSpinWillBeFreeSpin
                       || _isSpining || _lockEnableJpBtn ) {
                _ultrsJackpotButton.Disable();
            } else if( isFreeSpinPopupShowed || CurrentResponse.Spin.WasRegularSpin ) {
                _ultrsJackpotButton.Show();
            }
        }

        private void InitGameOnEntered() {
            TryShowTooltip();
            UpdateUltraJpBtn( false );
        }

        private void TryShowTooltip() {
            if( IsFreeForShowTooltip ) {
                // Stopping the timer here keeps a later Elapsed from sending the same tooltip
                // again.
                _autoShowTimer.Stop();

                // The tooltip shows the minimum total bet of range 1, formatted by the default
                // range formatter.
                double ultraJpBalance = _betRange.GetMinTotalBetByRangeId( _betRangeIdForUltraJp );
                string formattedBet = _rangeFormatContainer.Format( ultraJpBalance );

                GameEnvironment.SlotEventDispatcher.Dispatch( new TooltipTriggerEvent( ShowUltraJp,
                    new TooltipDto( new[] { formattedBet } ) ) );
            }
        }

        private void HideTooltip() {
            // The hide event carries an empty tooltip payload.
            GameEnvironment.SlotEventDispatcher.Dispatch( new TooltipTriggerEvent( HideUltraJp, new TooltipDto( Array.Empty<string>() ) ) );
        }

        private bool IsJackPotWon() {
            return _featuresEventDto != null && _featuresEventDto.IsFeatureAvailable( "MultiJackpot" );
        }

        /// <summary>
        /// Every condition must hold: not in the unlock range, not spinning, no pending free spin,
        /// no autospins and no free spins.
        /// </summary>
        private bool IsFreeForShowTooltip => !IsValidBetForUltraJp && !_isSpining
                                                                   && !CurrentResponse.Spin.NextSpinWillBeFreeSpin
                                                                   && !GameEnvironment.SlotState.IsAutospins
                                                                   && !GameEnvironment.SlotState.IsFreespins;

        private bool IsValidBetForUltraJp => _betRange.CurrentBetRangeId == _betRangeIdForUltraJp;
    }
}
