// Stand-in: machine 390's own component set is not in the tree; the plain default set.
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Info.FeatureManager;

namespace BRITEVEX.Machines.Games.Game390
{
    public class SlotComponents390 : MultiDefaultSlotWithFeatureManagerComponents
    {
        public SlotComponents390(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }
    }
}
