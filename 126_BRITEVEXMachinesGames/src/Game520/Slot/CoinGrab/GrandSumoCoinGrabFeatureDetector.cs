/*
 * Reports the coin-grab feature as present when the current response says the next spin will be a
 * respin or that this spin was the last respin.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;




namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab
{
    public class GrandSumoCoinGrabFeatureDetector :
        FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return featureContext.CurrentResponse.Respin.NextSpinWillBeRespin
                   ||
                   featureContext.CurrentResponse.Respin.WasLastRespin;
        }
    }
}
