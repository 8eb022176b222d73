/*
 * Replaces the welcome-text presenter with one shown in the total-win area, built from the bet
 * manager's maximum line count and the "lines_feature" string.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game531.Slot.BottomPanel
{
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
    using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;

    public class SuperBucksFeatureBetFaceliftBottomPanelPresenteryFactory : FeatureBetFaceliftBottomPanelPresenteryFactory
    {
        public override IBottomPanelPresenter CreateWelcomeTextPresenter()
        {
            return new WelcomeTextInTotalWinPresenter(this.BottomPanel, BetManager.MaxLines, "lines_feature");
        }
    }
}
