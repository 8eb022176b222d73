/*
 * Detects the feature while the current response has respins left or marks the last respin, so the
 * final respin also triggers it.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game487.Slot.CrackItAnimation
{
    public class CrackItAnimationFeatureDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return featureContext.CurrentResponse.Respin.RespinLeft > 0
                   || featureContext.CurrentResponse.Respin.WasLastRespin;
        }
    }
}
