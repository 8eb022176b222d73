// Stand-in: machine 295's own component set is not in the tree; the plain default set.
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Game295
{
    public class SlotComponents295 : DefaultSlotComponents
    {
        public SlotComponents295(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }
    }
}
