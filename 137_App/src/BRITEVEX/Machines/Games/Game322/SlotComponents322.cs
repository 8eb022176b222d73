// Stand-in: machine 322's own component set is not in the tree; the plain default set.
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game322
{
    public class SlotComponents322 : DefaultSlotComponents
    {
        public SlotComponents322(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }
    }
}
