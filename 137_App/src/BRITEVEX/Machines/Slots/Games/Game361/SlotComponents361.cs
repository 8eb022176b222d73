// Stand-in: machine 361's own component set is not in the tree; the plain default set.
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Info.FeatureManager;

namespace BRITEVEX.Machines.Slots.Games.Game361
{
    public class SlotComponents361 : MultiDefaultSlotWithFeatureManagerComponents
    {
        public SlotComponents361(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }
    }
}
