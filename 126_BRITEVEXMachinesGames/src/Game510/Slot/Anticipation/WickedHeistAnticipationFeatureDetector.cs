/*
 * Detects the anticipation feature only when the current response has no trigger of type
 * ICON_REPLACEMENT; a single such trigger makes the detection return false.
 */
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game510.Slot.Anticipation
{
    public class WickedHeistAnticipationFeatureDetector : FeatureDetectorBase
	{
		protected override bool CustomDetect(IResponseFeatureContext featureContext)
		{
            var icTriggers = featureContext.CurrentResponse.FeaturesTrigger.ByTriggerType("ICON_REPLACEMENT");

            return !icTriggers.Any();
		}
	}
}
