/*
 * Fires the coin grab start icon animation only when the current response says the next spin will
 * be the first respin.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.IconAnimation
{
	public class GrandSumoIconsCGFeatureDetector : FeatureDetectorBase
	{
		protected override bool CustomDetect(IResponseFeatureContext featureContext)
		{
			return featureContext.CurrentResponse.Respin.NextSpinWillBeFirstRespin;
		}
	}
}
