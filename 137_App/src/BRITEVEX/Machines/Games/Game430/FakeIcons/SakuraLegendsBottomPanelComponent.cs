// Stand-in: machine 430's own bottom panel component is not in the tree; the plain facelift bottom panel.
using SF.Common.View;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.StaticAssetsLoadingSettings;
using Monosyne;

namespace BRITEVEX.Machines.Games.Game430.FakeIcons
{
    /// <summary>
    /// A facelift bottom panel whose only member here is its constructor, so its layout and
    /// behaviour come from the base.
    /// </summary>
    public class SakuraLegendsBottomPanelComponent : FaceliftBottomPanelComponent
    {
        /// <summary>
        /// Passes all ten dependencies straight to the facelift bottom panel base in the same
        /// positional order. If a parameter is added or moved, the base call must still match the
        /// base's order. The global:: prefix makes EventBus resolve from the root namespace rather
        /// than from any nested namespace of the same name.
        /// </summary>
        public SakuraLegendsBottomPanelComponent(Game game, BetManager betManager, UIFactory uiFactory, IOverlayFactory loadingOverlayFactory,
            BRITEVEX.Contracts.Property.IPropertyProvider propertyProvider, MachinesEventAggregator machinesEventAggregator,
            global::EventBus.IEventBusPublisher eventBusPublisher, AutospinFeature autospinFeature, ICompositeTotalBet compositeTotalBet,
            IInnerCircleAvailableSettings innerCircleAvailableSettings)
            : base(game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator, eventBusPublisher,
                autospinFeature, compositeTotalBet, innerCircleAvailableSettings)
        {
        }
    }
}
