/*
 * Replaces the free-spins indicator presenter with one shown at the bottom and keeps the rest of
 * the accumulative total-win factory.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

namespace BRITEVEX.Machines.Games.Game456.Slot.BottomPanel
{
    public class AmazeMeBottomPanelPresenterFactory : AccumulativeInitialTotalWinBottomPanelPresentoryFactory
    {
        public override IBottomPanelPresenter CreateFreeSpinsIndicatorPresenter()
        {
            // The cast throws InvalidCastException if the panel does not implement
            // IFreespinIndicator.
            return new Slots.Components.BottomPanelBlocks.FreespinIndicatorAtBottomPresenter(GameEnvironment, 
                MachinesEventAggregator, (IFreespinIndicator)BottomPanel);
        }
    }
}
