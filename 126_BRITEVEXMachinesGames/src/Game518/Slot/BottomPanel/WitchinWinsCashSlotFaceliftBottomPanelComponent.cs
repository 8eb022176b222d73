/*
 * Bottom panel for game 518 that keeps all of the base cash slot facelift behaviour. It overrides
 * only the respin and free spin start hooks, with empty bodies, so nothing the base does at those
 * points runs. The constructor passes every dependency through unchanged, and eventBusSubscriber
 * stays optional as in the base.
 */
using Monosyne;
using EventBus;
using SF.Common.View;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.StaticAssetsLoadingSettings;

namespace BRITEVEX.Machines.Games.Game518.Slot.BottomPanel
{
    internal class WitchinWinsCashSlotFaceliftBottomPanelComponent : CashSlotFaceliftBottomPanelComponent
    {
        public WitchinWinsCashSlotFaceliftBottomPanelComponent(Game game, BetManager betManager, UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, IPropertyProvider propertyProvider, MachinesEventAggregator machinesEventAggregator, IEventBusPublisher eventBusPublisher, AutospinFeature autospinFeature, ICompositeTotalBet compositeTotalBet, IInnerCircleAvailableSettings innerCircleAvailableSettings, IEventBusSubscriber eventBusSubscriber = null)
            : base(game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator, eventBusPublisher, autospinFeature, compositeTotalBet, innerCircleAvailableSettings, eventBusSubscriber)
        { }

        #region Respin

        /// <summary>
        /// The empty body drops whatever the base class does when a respin starts, for every respin
        /// response.
        /// </summary>
        protected override void OnStartRespin(SpinResponseEx response)
        {
            // don't update totalbet on respin
        }

        #endregion

        #region Free spins

        /// <summary>
        /// Same empty override, applied when free spins start.
        /// </summary>
        protected override void OnStartFreeSpins(SpinResponseEx response)
        {
            // don't update totalbet on free spins
        }

        #endregion
    }
}
