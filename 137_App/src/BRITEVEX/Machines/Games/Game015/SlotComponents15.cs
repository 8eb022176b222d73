// Stand-in: machine 015's own component set is not in the tree; the plain default set.
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game015
{
    public class SlotComponents15 : DefaultSlotComponents
    {
        public SlotComponents15(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }
    }
}
