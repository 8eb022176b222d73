// Stand-in: machine 435 (467 re-skins it)'s own bottom panel presenters are not in the tree; the plain ways panel (the multiplier changer
// and the ways count its machine passes in the welcome text).
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;

namespace BRITEVEX.Machines.Games.Game435.Slot.BottomPanel
{
    public class SugarSevenFaceliftBottomPanelPresenterFactory : WaysMultiplierFaceliftBottomPanelPresenterFactory
    {
        public SugarSevenFaceliftBottomPanelPresenterFactory(int waysCount) : base(waysCount)
        {
        }
    }
}
