// Stand-in: machine 472's own bottom panel presenters are not in the tree; the plain ways panel (the multiplier changer
// and the ways count its machine passes in the welcome text).
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;

namespace BRITEVEX.Machines.Games.Game472.Slot.BottomPanel
{
    public class GlamorousDiamondsFaceliftBottomPanelPresenterFactory : WaysMultiplierFaceliftBottomPanelPresenterFactory
    {
        public GlamorousDiamondsFaceliftBottomPanelPresenterFactory(int waysCount) : base(waysCount)
        {
        }
    }
}
