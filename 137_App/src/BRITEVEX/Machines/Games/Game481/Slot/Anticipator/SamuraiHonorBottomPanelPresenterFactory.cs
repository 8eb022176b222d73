// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game481.Slot.Anticipator.SamuraiHonorBottomPanelPresenterFactory is used
// here but not held by this program: machine 481's bottom-panel presenters (the default facelift ones).
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;

namespace BRITEVEX.Machines.Games.Game481.Slot.Anticipator
{
    public class SamuraiHonorBottomPanelPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
    {
    }
}
