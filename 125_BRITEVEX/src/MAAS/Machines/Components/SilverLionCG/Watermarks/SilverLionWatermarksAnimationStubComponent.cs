/*
 * Animation handler for the type "silverLion_watermarksAnimation" that does nothing when an
 * animation starts, so matching configurations show watermarks without animation.
 */
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Animations;

namespace BRITEVEX.MAAS.Machines.Components.SilverLionCG.Watermarks
{
    public class SilverLionWatermarksAnimationStubComponent : IIconWatermarksAnimation
    {
        public string Type => "silverLion_watermarksAnimation";

        public void OnStartIconWatermarksAnimation(string watermarkKey = null)
        {
            // nothing here
        }
    }
}
