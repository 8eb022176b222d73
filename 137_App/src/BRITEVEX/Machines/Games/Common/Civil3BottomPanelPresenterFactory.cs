// Stand-in: machine 458's own bottom panel presenters are not in the tree; the plain default presenters.
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;

namespace BRITEVEX.Machines.Games.Common
{
    public class Civil3BottomPanelPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
    {
    }
}
