/*
 * Reuses the game 396 slot components unchanged, except that the constructor overrides three
 * settings after base construction: the progressive bar segmentation id, the merits resource id,
 * and unlock-on-touch for the progressive.
 */
namespace BRITEVEX.Machines.Games.Game479
{
    using JetBrains.Annotations;
    using Machines.Slots;
    using Machines.Slots.Components.Infra;
    using Game396;
    [UsedImplicitly]
    internal class SlotComponents479 : SlotComponents396
    {
        public SlotComponents479(ComponentFactory controllerContext, SlotContext slotContext)
            : base(controllerContext, slotContext)
        {
            ProgressiveBarSegmentationId = "PROGRESSIVE_FEATURE_479";
            MeritsResourceId = 479;
            IsProgressiveUnlockOnTouch = true;
        }
    }
}
