/*
 * Adjusts the Smokin Rapid bottom panel around super free spins on top of the rapid chili bottom
 * panel component. OnStart hooks three state machine events and OnStop unhooks the same handlers.
 * Entering free spins, directly or through free-spin recovery, switches the total bet label to the
 * average-bet text when the response is in super free-spin mode. The end of free spins is judged
 * by the previous response: it restores the total-bet text, moves the bet to the nearer
 * neighbouring value from the bet calculator and turns off autospins. IsSuperFreeSpinMode derives
 * the mode from the response's feature states.
 */
using BetCalculator = BRITEVEX.Machines.UI.Popups.OutOfCoins.BetCalculator;
namespace BRITEVEX.Machines.Games.Game489.Slot.BottomPanelComponent
{
    using System;
    using System.Linq;

    using global::EventBus;

    using global::ReelsEngine.BaseGame.StateMachine.States;
    using global::BonusGame.Api.Model.Dto;

    using Monosyne;
    using BRITEVEX.TextResources;
    using BRITEVEX.Machines;
    using Machines.Games.Game489.GameMania;
    using Machines.Games.Game447.Slot.BottomPanel;
    using Machines.Networking.Model;
    using Machines.Slots.Components.Autospins;
    using Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
    using BRITEVEX.Contracts.Property;
    using SF.Common.View;
    using BRITEVEX.StaticAssetsLoadingSettings;

    public class SmokinRapidBottomPanelAnimationComponent : RapidChiliBottomPanelAnimationComponent
    {
        /// <summary>
        /// Supplies the neighbouring total bets used to pick the new bet when super free spins end.
        /// </summary>
        private readonly BetCalculator _betCalculator;

        public SmokinRapidBottomPanelAnimationComponent(
            Game game,
            BetManager betManager,
            UIFactory uiFactory,
            IOverlayFactory loadingOverlayFactory,
            IPropertyProvider propertyProvider,
            MachinesEventAggregator machinesEventAggregator,
            IEventBusPublisher eventBusPublisher,
            AutospinFeature autospinFeature,
            ICompositeTotalBet compositeTotalBet,
            IInnerCircleAvailableSettings innerCircleAvailableSettings,
            BetCalculator betCalculator,
            IEventBusSubscriber eventBusSubscriber = null)
            : base(
                game,
                betManager,
                uiFactory,
                loadingOverlayFactory,
                propertyProvider,
                machinesEventAggregator,
                eventBusPublisher,
                autospinFeature,
                compositeTotalBet,
                innerCircleAvailableSettings,
                eventBusSubscriber)
        {
            _betCalculator = betCalculator;
        }

        protected override void OnStart()
        {
            base.OnStart();

            this.GameEnvironment.GameStateMachine.InitToFreeSpinRecovery.Triggered += this.UpdateBottomPanelBetAreaEvent;
            this.GameEnvironment.GameStateMachine.BeginFreeSpins.ParamedEntered += (this.UpdateBottomPanelBetAreaBeginFS);
            // OnStop removes these same method groups; delegates made from the same method on the
            // same instance compare equal in C#, so each -= detaches exactly the handler added
            // here.
            this.GameEnvironment.GameStateMachine.EndOfFreeSpins.ParamedEntered += this.UpdateBottomPanelBetAreaEndFS;
        }

        private void UpdateBottomPanelBetAreaEvent(Monosyne.Events.Event obj)
        {
            // The recovery event carries no responses, so the component's current and previous
            // responses are passed instead, which gives recovery the same label change as a normal
            // start.
            UpdateBottomPanelBetAreaBeginFS(CurrentResponse, PreviousResponse);
        }

        protected override void OnStop()
        {
            this.GameEnvironment.GameStateMachine.InitToFreeSpinRecovery.Triggered -= this.UpdateBottomPanelBetAreaEvent;
            this.GameEnvironment.GameStateMachine.BeginFreeSpins.ParamedEntered -= (this.UpdateBottomPanelBetAreaBeginFS);
            this.GameEnvironment.GameStateMachine.EndOfFreeSpins.ParamedEntered -= this.UpdateBottomPanelBetAreaEndFS;

            base.OnStop();
        }

        private void UpdateBottomPanelBetAreaBeginFS(SpinResponseEx current, SpinResponseEx previous)
        {
            if (IsSuperFreeSpinMode(current))
            {
                this.BottomPanel.SetTextIntoTotalBetLabel(AppResources.Facelift_Slot_Bottom_Panel_Average_Bet);
            }
        }

        private void UpdateBottomPanelBetAreaEndFS(SpinResponseEx current, SpinResponseEx previous)
        {
            // The mode of the ending spin is read from the previous response; a null previous
            // response skips the label, bet and autospin steps.
            if (previous != null && IsSuperFreeSpinMode(previous))
            {
                this.BottomPanel.SetTextIntoTotalBetLabel(AppResources.Facelift_Slot_Bottom_Panel_Total_Bet);

                this.ChangeBetEndSuperFs();

                this.StopAutoSpins();
            }
        }

        private void ChangeBetEndSuperFs()
        {
            var up = this._betCalculator.GetHigherOrEqualTotalBetThen(BetManager.TotalBet);
            var low = this._betCalculator.GetLowerOrEqualTotalBetThen(BetManager.TotalBet);
            // Picks the nearer neighbour, and a tie goes to the lower bet. For a bet of 150 with
            // up 200 and low 100, both gaps are 50, so 100 is chosen. With up 160 and low 100, the
            // gaps are 10 and 50, so 160 is chosen.
            var newTotalBet = up - BetManager.TotalBet >= (BetManager.TotalBet - low) ? low : up;
            this.BetManager.SetTotalBet(newTotalBet);
        }

        private void StopAutoSpins()
        {
            if (this.GameEnvironment.SlotState.IsAutospins)
            {
                this.GameEnvironment.SlotState.IsAutospins = false;
            }
        }

        private static bool IsSuperFreeSpinMode(SpinResponseEx currentResp)
        {
            // Takes the external game type of the first "REMOTE_BONUS_GAME" state, or an empty
            // string when there is none.
            var jackpotId = currentResp.FeatureStates.Where(fs => fs.FeatureType == "REMOTE_BONUS_GAME")
                              .Select(fs => fs.GetFeatureStateValue("EXTERNAL_GAME_TYPE", Convert.ToString))
                              .DefaultIfEmpty(string.Empty)
                              .First();

            // This lazy query is enumerated once for each of the three values below, and each
            // value comes from the first progressive state.
            var progressiveStates = currentResp.FeatureStates.Where(fs => fs.FeatureType == "PROGRESSIVE_FEATURE");

            // With no progressive state, both flags default to true, so the zero check below is
            // false.
            var active = progressiveStates
                            .Select(fs => fs.GetFeatureStateValue("IS_ACTIVE", Convert.ToBoolean))
                            .DefaultIfEmpty(true)
                            .First();

            var nextActive = progressiveStates
                            .Select(fs => fs.GetFeatureStateValue("NEXT_ACTIVE", Convert.ToBoolean))
                            .DefaultIfEmpty(true)
                            .First();

            var progress = progressiveStates
                           .Select(fs => fs.GetFeatureStateValue("PROGRESS", Convert.ToInt64))
                           .DefaultIfEmpty(0)
                           .First();
            // True only when a progressive state exists with IS_ACTIVE and NEXT_ACTIVE false and
            // PROGRESS 0; the same flags with progress 5 give false.
            var zeroGameMania = (active == false && nextActive == false && progress == 0);

            // Either a super GameMania external game type or an inactive, zero-progress
            // progressive state counts as super free-spin mode.
            return jackpotId.IsExternalGameSuperGameMania() || zeroGameMania;
        }
    }
}
