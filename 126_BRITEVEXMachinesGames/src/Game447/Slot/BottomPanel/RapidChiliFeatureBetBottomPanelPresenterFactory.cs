/*
 * Makes the feature-bet bottom panel use a total-win presenter that takes the start-game response
 * as its initial state, and a welcome text shown in the total-win field.
 */
#region Using Directives
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
#endregion
namespace BRITEVEX.Machines.Games.Game447.Slot.BottomPanel
{
    internal class RapidChiliFeatureBetBottomPanelPresenterFactory : FeatureBetFaceliftBottomPanelPresenteryFactory
    {
        public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
        {
            // The start-game response gives the presenter an initial total win.
            return new ShowTotalWinInfoWithInitialPresenter(
                BottomPanel,
                BottomPanelComponent,
                BottomPanel.FramePulse,
                BetManager,
                GameEnvironment.SlotState,
                BottomPanelComponent.StartGameResponse);
        }

        public override IBottomPanelPresenter CreateWelcomeTextPresenter()
        {
            // The welcome text is built from the bet manager's maximum line count.
            return new WelcomeTextInTotalWinPresenter(BottomPanel, BetManager.MaxLines);
        }
    }
}
