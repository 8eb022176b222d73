// Stand-in: machine 411's own bottom panel presenters are not in the tree; the plain ways panel (the multiplier changer
// and the ways count its machine passes in the welcome text).
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;

namespace BRITEVEX.Machines.AnticipationContinious
{
    public class SixTigersBottomPanelPresenteryFactory : WaysMultiplierFaceliftBottomPanelPresenterFactory
    {
        public SixTigersBottomPanelPresenteryFactory(int waysCount) : base(waysCount)
        {
        }
    }
}
