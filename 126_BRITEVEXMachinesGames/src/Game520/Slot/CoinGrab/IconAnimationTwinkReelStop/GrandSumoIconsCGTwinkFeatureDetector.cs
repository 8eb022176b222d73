/*
 * Fires the twink animation only on a spin that was itself a respin and is followed by another
 * respin.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.IconAnimationTwinkReelStop
{
	public class GrandSumoIconsCGTwinkFeatureDetector : FeatureDetectorBase
	{
		protected override bool CustomDetect(IResponseFeatureContext featureContext)
		{
			return featureContext.CurrentResponse.Respin.WasRespin && featureContext.CurrentResponse.Respin.NextSpinWillBeRespin;
		}
	}
}
