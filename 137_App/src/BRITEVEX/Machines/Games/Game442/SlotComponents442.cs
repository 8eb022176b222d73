// Stand-in: machine 442's own component set (126/Game442/SlotComponents442.cs) is left out of the build, since its rapid-fire
// bonus and bottom panel are in no file; the machine table gets the plain multi-engine feature-manager set.
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info.FeatureManager;

namespace BRITEVEX.Machines.Games.Game442
{
    public class SlotComponents442 : MultiDefaultSlotWithFeatureManagerComponents
    {
        public SlotComponents442(ComponentFactory controllerContext, SlotContext slotContext) : base(controllerContext, slotContext)
        {
        }
    }
}
