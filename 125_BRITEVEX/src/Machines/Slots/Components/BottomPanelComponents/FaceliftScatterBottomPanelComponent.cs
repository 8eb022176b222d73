/*
 * Disables the bottom panel's blocks while the scatter transition into free spins plays, and
 * restores them when that transition finishes. It also lets callers set the total win directly.
 * The transition handlers are attached in OnInitialize and detached in OnStop.
 */
using EventBus;
using Monosyne;
using Monosyne.Events;
using SF.Common.View;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Interfaces;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.StaticAssetsLoadingSettings;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents
{
    internal class FaceliftScatterBottomPanelComponent : FaceliftBottomPanelComponent,  IBottomPanelTotalWinSettable
    {
        public FaceliftScatterBottomPanelComponent(Game game, BetManager betManager, UIFactory uiFactory,
            IOverlayFactory loadingOverlayFactory, IPropertyProvider propertyProvider, 
            MachinesEventAggregator machinesEventAggregator, IEventBusPublisher eventBusPublisher, 
            AutospinFeature autospinFeature, ICompositeTotalBet compositeTotalBet, IInnerCircleAvailableSettings innerCircleAvailableSettings)
            : base(game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator, 
                eventBusPublisher, autospinFeature, compositeTotalBet, innerCircleAvailableSettings)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            StateMachine.ScatterToBeginFreeSpin.Triggered += ScatterToBeginFreeSpinOnTriggered;
            StateMachine.ScatterToBeginFreeSpin.Finished += ScatterToBeginFreeSpinOnFinished;
        }


        protected override void OnStop()
        {
            StateMachine.ScatterToBeginFreeSpin.Triggered -= ScatterToBeginFreeSpinOnTriggered;
            StateMachine.ScatterToBeginFreeSpin.Finished -= ScatterToBeginFreeSpinOnFinished;
            base.OnStop();
        }

        /// <summary>
        /// Forwards the amount unchanged to the total win presenter built by the presenter factory.
        /// </summary>
        public void SetTotalWin(double winAmount)
        {
            ShowTotalWinInfo.SetTotalWin(winAmount);
        }

        private void ScatterToBeginFreeSpinOnFinished()
        {
            // Undoes the DisableBlocks call made when the transition was triggered.
            RestoreBlocks();
        }

        private void ScatterToBeginFreeSpinOnTriggered(Event e)
        {
            // The event argument is not used; the trigger alone disables the blocks.
            DisableBlocks();
        }
    }
}
