/*
 * Bottom panel that switches the total-bet label text around free spins. OnStart subscribes
 * handlers to the begin-free-spins, free-spin-recovery and end-of-free-spins state entries before
 * calling the base start, and OnStop removes the same three handlers. When free spins begin or are
 * recovered, the label shows the active-bet text, but only if the free-spin mode id is one of the
 * configured wheel-bonus modes. When free spins end, it goes back to the total-bet text. SetConfig
 * must be called before free spins begin, because the mode check reads the configuration.
 */
using Monosyne;
using BRITEVEX.Contracts.Property;
using EventBus;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.StaticAssetsLoadingSettings;
using SF.Common.View;
using BRITEVEX.Machines.Games.Game503.Slot.BottomPanel;
using BRITEVEX.Machines.Networking.Model;
using System.Linq;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.TextResources;


namespace BRITEVEX.Machines.Games.Game516.Slot.BottomPanel
{
    internal class Episodes2BottomPanelComponent : GetMeAStoryBottomPanelComponent
    {
        private ISlotComponents516Configuration _configuration;

        public Episodes2BottomPanelComponent(Game game, BetManager betManager,
            UIFactory uiFactory,
            IOverlayFactory loadingOverlayFactory,
            IPropertyProvider propertyProvider,
            MachinesEventAggregator machinesEventAggregator,
            IEventBusPublisher eventBusPublisher,
            AutospinFeature autospinFeature,
            ICompositeTotalBet compositeTotalBet,
            IInnerCircleAvailableSettings innerCircleAvailableSettings,
            IEventBusSubscriber eventBusSubscriber = null)
            : base(game, betManager,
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
        }

        public void SetConfig(ISlotComponents516Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override void OnStart()
        {
            StateMachine.BeginFreeSpins.ParamedEntered += OnStartFreespins;
            // Recovery uses the same handler, so a restored free-spin session gets the same label
            // as a fresh start.
            StateMachine.FreeSpinRecovery.ParamedEntered += OnStartFreespins;
            StateMachine.EndOfFreeSpins.ParamedEntered += OnEndFreespins;

            base.OnStart();
        }
        protected override void OnStop()
        {
            // Each += in OnStart is matched here; without it, a stop followed by a start would
            // attach each handler twice.
            StateMachine.BeginFreeSpins.ParamedEntered -= OnStartFreespins;
            StateMachine.FreeSpinRecovery.ParamedEntered -= OnStartFreespins;
            StateMachine.EndOfFreeSpins.ParamedEntered -= OnEndFreespins;

            base.OnStop();
        }

        private void OnStartFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            // For other modes the label is left as it is.
            if (ShouldPlayOnAverageBet(current))
            {
                BottomPanel.SetTextIntoTotalBetLabel(AppResources.Facelift_Slot_Bottom_Panel_Active_Bet);
            }
        }

        private void OnEndFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            // Runs for every mode, so the label is reset even if it was never changed.
            BottomPanel.SetTextIntoTotalBetLabel(AppResources.Facelift_Slot_Bottom_Panel_Total_Bet);
        }

        private bool ShouldPlayOnAverageBet(SpinResponseEx current)
        {
            // Uses LINQ Contains on the configured modes; this throws a NullReferenceException if
            // SetConfig has not been called.
            return _configuration.WheelBonusFsModes.Contains(current.FreeSpinModeId);
        }
    }
}
