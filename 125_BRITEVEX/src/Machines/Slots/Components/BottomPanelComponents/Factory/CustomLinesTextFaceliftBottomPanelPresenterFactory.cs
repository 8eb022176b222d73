/*
 * Shows a given line count in the welcome text instead of the bet manager's maximum.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory
{
    internal class CustomLinesTextFaceliftBottomPanelPresenterFactory : HouseOfFunFaceliftBottomPanelPresenterFactory
    {
        private readonly int _winLinesCount;

        public CustomLinesTextFaceliftBottomPanelPresenterFactory(int winLinesCount = -1)
        {
            _winLinesCount = winLinesCount;
        }

        public override IBottomPanelPresenter CreateWelcomeTextPresenter()
        {
            // The default of -1 means use BetManager.MaxLines. Any other value, zero included, is
            // shown as given, so 25 gives 25 lines.
            var lines = _winLinesCount == -1 ? BetManager.MaxLines : _winLinesCount;
            return new WelcomeTextInTotalWinPresenter(BottomPanel, lines, "lines");
        }
    }
}
