/*
 * Detects the game mania progressive feature when either the current or the previous spin response
 * carries a progressive feature state. The feature therefore stays detected for one response after
 * its state disappears.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game489.GameMania.FeatureSet
{
    public class SmokinRapidGameManiaDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            var hasProgressiveFeature = GameManiaHelper.HasProgressiveFeature(featureContext.CurrentResponse);

            var hasProgressiveFeature_old = featureContext.PreviousResponse != null
                && GameManiaHelper.HasProgressiveFeature(featureContext.PreviousResponse);

            return hasProgressiveFeature || hasProgressiveFeature_old;
        }
    }
}
