/*
 * Detects the first respin of a coins grab round: the next spin must be a respin and no respins
 * may have passed yet.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game502.Slot.CoinsGrab
{
    public class SweetToothCoinsGrabFeatureDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return featureContext.CurrentResponse.Respin.NextSpinWillBeRespin && featureContext.CurrentResponse.Respin.RespinPassed == 0;
        }
    } 
}
