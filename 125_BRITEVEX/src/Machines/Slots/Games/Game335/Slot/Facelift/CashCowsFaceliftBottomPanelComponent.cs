/*
 * Bottom panel for Cash Cows that keeps the older facelift behaviour and lets callers set the
 * displayed total win directly.
 */
using EventBus;
using Monosyne;
using SF.Common.View;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Interfaces;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Contracts.Property;
using BRITEVEX.StaticAssetsLoadingSettings;

namespace BRITEVEX.Machines.Slots.Games.Game335.Slot.Facelift
{
    public class CashCowsFaceliftBottomPanelComponent : FaceliftBottomPanelComponentOld, IBottomPanelTotalWinSettable
    {
        /// <summary>
        /// Passes all its dependencies to the base constructor, plus null as the final argument.
        /// </summary>
        public CashCowsFaceliftBottomPanelComponent(Game game, BetManager betManager, UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, IPropertyProvider propertyProvider, MachinesEventAggregator machinesEventAggregator, IEventBusPublisher eventBusPublisher, AutospinFeature autospinFeature, ICompositeTotalBet compositeTotalBet, IInnerCircleAvailableSettings innerCircleAvailableSettings)
            : base(game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator, eventBusPublisher, autospinFeature, compositeTotalBet, innerCircleAvailableSettings, null)
        {
        }

        /// <summary>
        /// Forwards the amount to the base panel's ShowTotalWinInfo, which fulfils
        /// IBottomPanelTotalWinSettable.
        /// </summary>
        public void SetTotalWin(double amount)
        {
            ShowTotalWinInfo.SetTotalWin(amount);
        }
    }
}
