/*
 * Bottom panel that adds one behaviour to the base facelift panel: it refreshes the total-win
 * display whenever the game state machine enters the begin-free-spins state. OnStart attaches the
 * handler after the base start, and OnStop detaches it before the base stop, so the handler is
 * attached only between those two calls.
 */
namespace BRITEVEX.Machines.Games.Game477.Slot
{
    using Monosyne;
    using global::ReelsEngine.BaseGame.StateMachine.States;
    using SF.Common.View;
    using BRITEVEX.Contracts.Property;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components;
    using BRITEVEX.Machines.Slots.Components.Autospins;
    using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
    using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
    using global::EventBus;
    using BRITEVEX.StaticAssetsLoadingSettings;

    /// <inheritdoc />
    public class RubyVsPearlBottomPanelComponent : FaceliftBottomPanelComponent
    {
        /// <inheritdoc />
        public RubyVsPearlBottomPanelComponent(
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
        }

        /// <inheritdoc />
        protected override void OnStart()
        {
            base.OnStart();
            // This must stay paired with the removal in OnStop; two starts without a stop would
            // attach the handler twice.
            GameEnvironment.GameStateMachine.BeginFreeSpins.ParamedEntered += this.OnBeginFreeSpins;
        }

        /// <inheritdoc />
        protected override void OnStop()
        {
            GameEnvironment.GameStateMachine.BeginFreeSpins.ParamedEntered -= this.OnBeginFreeSpins;
            base.OnStop();
        }

        /// <summary>
        /// Shows the accumulated free-spin win from the response that entered the state and passes
        /// false as the second argument; the previous response is not used.
        /// </summary>
        private void OnBeginFreeSpins(SpinResponseEx current, SpinResponseEx previous)
            => this.ShowTotalWinInfo.SetRecoveryTotalWin(current.AllWins.FreeSpinAccumulatedWinAmount, false);
    }
}
