// Stand-in: machine 479's own component set (126/Game479/SlotComponents479.cs) is left out of the build, since it sets three
// settings of 396's own set, which is not in the tree; the machine table gets 479's base, the plain set of 396.
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Games.Game396;

namespace BRITEVEX.Machines.Games.Game479
{
    public class SlotComponents479 : SlotComponents396
    {
        public SlotComponents479(ComponentFactory controllerContext, SlotContext slotContext) : base(controllerContext, slotContext)
        {
        }
    }
}
