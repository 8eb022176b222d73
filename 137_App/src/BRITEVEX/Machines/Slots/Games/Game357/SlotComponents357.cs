// Stand-in: machine 357's own component set is not in the tree; the plain default set.
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Info.FeatureManager;

namespace BRITEVEX.Machines.Slots.Games.Game357
{
    public class SlotComponents357 : MultiDefaultSlotWithFeatureManagerComponents
    {
        public SlotComponents357(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }
    }
}
