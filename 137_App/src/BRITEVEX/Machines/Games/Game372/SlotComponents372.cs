// Stand-in: machine 372's own component set is not in the tree; the plain default set.
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Info.FeatureManager;

namespace BRITEVEX.Machines.Games.Game372
{
    public class SlotComponents372 : MultiDefaultSlotWithFeatureManagerComponents
    {
        public SlotComponents372(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }
    }
}
