// Stand-in: machine 408's own bottom panel presenters are not in the tree; the plain default presenters.
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;

namespace BRITEVEX.Machines.Games.Game408.Slot
{
    public class MightySilverbackBottomPanelPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
    {
    }
}
