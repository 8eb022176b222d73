/*
 * Reports the feature as detected exactly when the current spin response says the next spin will
 * be a respin.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game520.Slot.Sound
{
	public class GrandSumoBackgroundSoundDetector : FeatureDetectorBase
	{
		protected override bool CustomDetect(IResponseFeatureContext featureContext)
		{
			return featureContext.CurrentResponse.Respin.NextSpinWillBeRespin;

		}
	}
}
