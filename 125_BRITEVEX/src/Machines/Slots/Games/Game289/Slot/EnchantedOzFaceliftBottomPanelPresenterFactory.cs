/*
 * Makes the total-win info block an EnchantedOzShowTotalWinInfoBlock, built from the bottom panel,
 * its component, its frame pulse and the bet manager.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
  internal class EnchantedOzFaceliftBottomPanelPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
  {
    public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
    {
      return new EnchantedOzShowTotalWinInfoBlock(BottomPanel, BottomPanelComponent, BottomPanel.FramePulse,
        BetManager);
    }
  }
}
