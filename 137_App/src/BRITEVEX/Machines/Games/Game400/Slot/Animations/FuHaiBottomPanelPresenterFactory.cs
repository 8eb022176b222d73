// Stand-in: machine 400's own bottom panel presenters are not in the tree; the plain ways panel (the multiplier changer
// and the ways count its machine passes in the welcome text).
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;

namespace BRITEVEX.Machines.Games.Game400.Slot.Animations
{
    public class FuHaiBottomPanelPresenterFactory : WaysMultiplierFaceliftBottomPanelPresenterFactory
    {
        public FuHaiBottomPanelPresenterFactory(int waysCount) : base(waysCount)
        {
        }
    }
}
