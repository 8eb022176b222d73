// Stand-in: machine 376's own component set is not in the tree; the plain default set.
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Info.FeatureManager;

namespace BRITEVEX.Machines.Games.Game376
{
    public class SlotComponents376 : MultiDefaultSlotWithFeatureManagerComponents
    {
        public SlotComponents376(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }
    }
}
