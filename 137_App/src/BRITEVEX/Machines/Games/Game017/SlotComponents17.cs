// Stand-in: machine 017's own component set is not in the tree; the plain default set.
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game017
{
    public class SlotComponents17 : DefaultSlotComponents
    {
        public SlotComponents17(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }
    }
}
