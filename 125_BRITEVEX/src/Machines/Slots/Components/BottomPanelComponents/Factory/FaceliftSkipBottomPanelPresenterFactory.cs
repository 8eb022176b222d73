/*
 * Supplies the presenters that FaceliftSkipBottomPanelComponent works with. One is a
 * MaxBetSkipPresenter, the type that component casts its max bet presenter to. The other is a
 * respin total win presenter driven by Game.FramePulse instead of the panel's pulse.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory
{
    internal class FaceliftSkipBottomPanelPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
    {
        public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
        {
            return new ShowRespinTotalWinInfoPresenter(BottomPanel, BottomPanelComponent, Game.FramePulse, BetManager);
        }

        public override IBottomPanelButtonsPresenter CreateMaxBetPresenter(MaxBetTooltipBlock tooltip)
        {
            return new MaxBetSkipPresenter(ItemFactory, BottomPanel, tooltip, BottomPanelComponent, BetManager, PropertyProvider, BottomPanelSounds, MachinesEventAggregator);
        }
    }
}
