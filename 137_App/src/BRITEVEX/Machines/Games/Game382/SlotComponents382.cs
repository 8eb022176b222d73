// Stand-in: machine 382's own component set is not in the tree; the plain default set.
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Info.FeatureManager;

namespace BRITEVEX.Machines.Games.Game382
{
    public class SlotComponents382 : MultiDefaultSlotWithFeatureManagerComponents
    {
        public SlotComponents382(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }
    }
}
