/*
 * Keeps the custom line count welcome text of its base and replaces only the max bet presenter,
 * using a TurnOnFeatureLinesDisableOnFsMaxBetPresenter built from the same dependencies as the
 * default one. A line count of -1 keeps BetManager.MaxLines.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory
{
    internal class AnteBetWithFeatureLinesFaceliftBottomPanelPresenterFactory : CustomLinesTextFaceliftBottomPanelPresenterFactory
    {
        public AnteBetWithFeatureLinesFaceliftBottomPanelPresenterFactory(int winLinesCount = -1) : base(winLinesCount)
        {
        }

        public override IBottomPanelButtonsPresenter CreateMaxBetPresenter(MaxBetTooltipBlock tooltip)
        {
            return new TurnOnFeatureLinesDisableOnFsMaxBetPresenter(ItemFactory, BottomPanel, tooltip, BottomPanelComponent, BetManager, PropertyProvider, BottomPanelSounds, MachinesEventAggregator);
        }
    }
}
