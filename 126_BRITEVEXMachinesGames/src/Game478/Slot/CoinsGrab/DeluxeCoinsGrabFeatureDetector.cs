/*
 * Detects the coin-grab feature from the current response. It reports true only when the next spin
 * will be a respin and no respin has been played yet, so it fires once, at the start of a respin
 * sequence.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.Response;

namespace BRITEVEX.Machines.Games.Game478.Slot.CoinsGrab
{
    public class DeluxeCoinsGrabFeatureDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return IsNextSpinCoinGrab(featureContext);
        }

        private static bool IsNextSpinCoinGrab(IResponseFeatureContext featureContext)
        {
            return featureContext.CurrentResponse.Respin.NextSpinWillBeRespin && featureContext.CurrentResponse.Respin.RespinPassed == 0;
        }
    }
}
