// Stand-in: machine 438's own bottom panel presenters are not in the tree; the plain default presenters.
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;

namespace BRITEVEX.Machines.Games.Game438.Slot
{
    public class UnfortunateMonstersBottomPanelPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
    {
    }
}
