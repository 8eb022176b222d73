// Stand-in: machine 407's own bottom panel presenters are not in the tree; the plain default presenters.
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;

namespace BRITEVEX.Machines.Games.Game407.Slot.BottomPanel
{
    public class SorcererElementsFaceliftBottomPanelPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
    {
    }
}
