/*
 * Reports the feature as present only when the current response says the next spin will be a
 * respin.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game502.Slot.Sound
{
    public class SweetToothBackgroundSoundDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return featureContext.CurrentResponse.Respin.NextSpinWillBeRespin;
        }
    }
}
