/*
 * Adjusts a slot's bottom panel around free spins and panel enable/disable events. HandleEvent
 * restores or disables the panel blocks on the "EnableBottomPanelEvent" and
 * "DisableBottomPanelEvent" simple events, raises the matching cheat-area event, and then always
 * hands the event to the base class. OnStart hooks three free-spin state-machine entries and
 * OnStop unhooks the same three. Those handlers switch the total-bet label to the average-bet text
 * when free spins start or recover, and switch it back to the total-bet text when free spins end.
 */
using SF.Common.View;

using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.StaticAssetsLoadingSettings;
using BRITEVEX.TextResources;

using Core.Controllers.Infra.Events;

using Monosyne;

using ReelsEngine.BaseGame.StateMachine.States;

using IEvent = Core.Controllers.Infra.Events.IEvent;

namespace BRITEVEX.Machines.Games.Game424.Slot.BottomPanel
{
    public class RubyTreasureBottomPanelComponent : FaceliftBottomPanelComponent
    {
        public RubyTreasureBottomPanelComponent(Game game, BetManager betManager, UIFactory uiFactory, IOverlayFactory loadingOverlayFactory,
            BRITEVEX.Contracts.Property.IPropertyProvider propertyProvider, MachinesEventAggregator machinesEventAggregator, global::EventBus.IEventBusPublisher eventBusPublisher, 
            AutospinFeature autospinFeature, ICompositeTotalBet compositeTotalBet, IInnerCircleAvailableSettings innerCircleAvailableSettings) : base(game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator, eventBusPublisher, autospinFeature, compositeTotalBet, innerCircleAvailableSettings)
        {
        }

        /// <summary>
        /// The two checks are independent ifs, so the base class also sees the enable and disable
        /// events, and the result returned is always the base result.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            if ((e).IsSimpleEvent("EnableBottomPanelEvent"))
            {
                RestoreBlocks();
                MachinesEventAggregator.EnableChaetArea.Raise();
            }
            if ((e).IsSimpleEvent("DisableBottomPanelEvent"))
            {
                DisableBlocks();
                MachinesEventAggregator.DisableCheatArea.Raise();
            }

            return base.HandleEvent(e);
        }

        protected override void OnStart()
        {
            // These handlers are added before base.OnStart and removed in OnStop; the two lists
            // must stay in step, or a handler stays attached after the component stops.
            StateMachine.BeginFreeSpins.ParamedEntered += OnStartFreespins;
            StateMachine.FreeSpinRecovery.ParamedEntered += OnRecoveryFreespins;
            StateMachine.EndOfFreeSpins.ParamedEntered += OnEndFreespins;
            base.OnStart();
        }

        protected override void OnStop()
        {
            StateMachine.BeginFreeSpins.ParamedEntered -= OnStartFreespins;
            StateMachine.FreeSpinRecovery.ParamedEntered -= OnRecoveryFreespins;
            StateMachine.EndOfFreeSpins.ParamedEntered -= OnEndFreespins;
            base.OnStop();
        }

        private void OnStartFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            // Free spins entered from a non-bonus spin show the average-bet label; when IsBonus is
            // true the label is left as it was.
            if (ShouldPlayOnAverageBet(current))
            {
                BottomPanel.SetTextIntoTotalBetLabel(AppResources.Facelift_Slot_Bottom_Panel_Average_Bet);
            }
        }

        private void OnRecoveryFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            // Recovery checks the scatter type rather than IsBonus; any value other than
            // "FREE_SPINS_AT_BONUS_LOGIC", null included, shows the average-bet label.
            if (HasPlayedOnAverageBet(current))
            {
                BottomPanel.SetTextIntoTotalBetLabel(AppResources.Facelift_Slot_Bottom_Panel_Average_Bet);
            }
        }

        private bool ShouldPlayOnAverageBet(SpinResponseEx current)
        {
            return !current.IsBonus;
        }

        private bool HasPlayedOnAverageBet(SpinResponseEx current)
        {
            return current.ScatterType != "FREE_SPINS_AT_BONUS_LOGIC";
        }

        private void OnEndFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            // The reset is unconditional, so the label returns to the total-bet text even if the
            // average-bet text was never shown.
            BottomPanel.SetTextIntoTotalBetLabel(AppResources.Facelift_Slot_Bottom_Panel_Total_Bet);
        }
    }
}
