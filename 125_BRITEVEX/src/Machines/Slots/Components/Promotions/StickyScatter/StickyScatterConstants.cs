/*
 * Shared values for the sticky scatter promotion: icon id offsets for the transform and fake wild
 * frames, a delay divider, the reels to inject into, and the animation event ids.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Components.Promotions.StickyScatter
{
    public static class StickyScatterConstants
    {
        public const int IconsPerSpinnedReel = 2;
        public const int FakeWildIdShift = 2;
        public const int TransformIconIdShift = 1;

        public const int ChangeIconDelayDivider = 2;

        public static readonly List<int> ReelsIndexesToInjectTo = new List<int>{1, 2, 3};

        public const string PromoAnimStartEventId = "sticky_scatter_transform_start";
        public const string PromoAnimEndEventId = "sticky_scatter_transform_end";
    }
}
