// Stand-in: machine 049's own component set is not in the tree; the plain default set.
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game049
{
    public class SlotComponents49 : DefaultSlotComponents
    {
        public SlotComponents49(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }
    }
}
