/*
 * Keeps the default presenters and swaps only the spin stop presenter, using a
 * DisabledPanelSpinStopPresenter built from the same arguments.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory
{
    internal class FaceliftDisabledPanelSkipFeatureBottomPanelComponentPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
    {
        public override IBottomPanelButtonsPresenter CreateSpinStopPresenter()
        {
            return new DisabledPanelSpinStopPresenter(ItemFactory, BottomPanel, BottomPanel, BottomPanelComponent, BottomPanelSounds, MachinesEventAggregator);
        }
    }
}
