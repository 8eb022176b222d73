// Stand-in: machine 428's own bottom panel presenters are not in the tree; the plain default presenters.
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;

namespace BRITEVEX.Machines.Games.Game428.Slot.AnimationComponents
{
    public class RiseOfTheTigerFeatureBetBottomPanelPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
    {
    }
}
