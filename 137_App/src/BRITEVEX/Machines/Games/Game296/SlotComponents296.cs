// Stand-in: machine 296's own component set is not in the tree; the plain default set.
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game296
{
    public class SlotComponents296 : DefaultSlotComponents
    {
        public SlotComponents296(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }
    }
}
