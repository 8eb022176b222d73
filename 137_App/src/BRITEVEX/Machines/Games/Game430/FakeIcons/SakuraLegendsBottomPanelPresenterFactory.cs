// Stand-in: machine 430's own bottom panel presenters are not in the tree; the plain default presenters.
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;

namespace BRITEVEX.Machines.Games.Game430.FakeIcons
{
    public class SakuraLegendsBottomPanelPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
    {
    }
}
