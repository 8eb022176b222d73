// Stand-in: machine 396's own component set is not in the tree; the plain default set.
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Info.FeatureManager;

namespace BRITEVEX.Machines.Games.Game396
{
    public class SlotComponents396 : MultiDefaultSlotWithFeatureManagerComponents
    {
        public SlotComponents396(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }

        // Stand-ins: the progressive bar settings 479 sets on 396's own set (its segmentation locker and merits), which is not
        // in the tree; the plain set has no progressive bar, so they are stored only.
        protected string ProgressiveBarSegmentationId { get; set; }
        protected int MeritsResourceId { get; set; }
        protected bool IsProgressiveUnlockOnTouch { get; set; }
    }
}
