// Stand-in: machine 434's own bottom panel presenters are not in the tree; the plain ways panel (the multiplier changer
// and the ways count its machine passes in the welcome text).
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;

namespace BRITEVEX.Machines.Games.Game434.Slot.BottomPanel
{
    public class HeroOfOlympusBottomPanelPresenterFactory : WaysMultiplierFaceliftBottomPanelPresenterFactory
    {
        public HeroOfOlympusBottomPanelPresenterFactory(int waysCount) : base(waysCount)
        {
        }
    }
}
