/*
 * Changes how the free-fall custom win popup reacts when a respin turns back into a regular spin.
 * The end-of-respin popup completion is reported only when the postponed condition component
 * allows it, which it does whenever the progressive UI is not locked.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Machines.Slots.Components.CustomWinPopup;
using SF.Common.View;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using SpinResponse = BRITEVEX.Machines.Networking.Model.SpinResponseEx;
using ControllerBase = SF.Common.Controllers.Infra.ControllerBase;

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot
{
    class PearlIslandCustomMegaWinComponent : FreeFallCustomWinPopupComponent
    {
        private readonly PearlIslandPostponedConditionComponent _pearlIslandPostponedConditionComponent;

        public PearlIslandCustomMegaWinComponent(ControllerFactory controllerFactory, InvisibleOverlayFactory loadingOverlayFactory, UIFactory uiFactory, PearlIslandPostponedConditionComponent pearlIslandPostponedConditionComponent)
            : base(controllerFactory, loadingOverlayFactory, uiFactory)
        {
            _pearlIslandPostponedConditionComponent = pearlIslandPostponedConditionComponent;
        }

        /// <summary>
        /// The current and previous responses from the MakeRequest state are passed along, but the
        /// condition component ignores them and checks only its last progressive UI state; when
        /// that is Locked, nothing is notified here.
        /// </summary>
        protected override void RespinToRegularSpinOnTriggered()
        {
            var makeRequest = GameEnvironment.GameStateMachine.MakeRequest;
            if (_pearlIslandPostponedConditionComponent.ShouldHandleStateMachineEvent(makeRequest.CurrentResponse, makeRequest.PreviousResponse))
            {
                NotifyEndRespinPopupComplete();
            }
        }
    }
}
