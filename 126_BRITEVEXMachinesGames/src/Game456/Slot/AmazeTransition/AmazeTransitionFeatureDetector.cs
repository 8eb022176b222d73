/*
 * Decides whether the transition plays for a response. It always does when the next spin will be
 * the first free spin, and otherwise only after a regular spin whose icons pass the per-reel
 * mapping check. The reel keys and allowed icon ids come from the same mapping the data builder
 * uses.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Games.Game456.Slot.AmazeTransition
{
    public class AmazeTransitionFeatureDetector : FeatureDetectorBase
    {

        private readonly Dictionary<int, List<int>> _amazeIconsByReelMapping;

        public AmazeTransitionFeatureDetector(Dictionary<int, List<int>> amazeIconsByReelMapping)
        {
            _amazeIconsByReelMapping = amazeIconsByReelMapping;
        }

        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            // && binds tighter than ||, so this means first free spin OR (regular spin AND amaze
            // icons).
            return featureContext.CurrentResponse.Spin.NextSpinWillBeFirstFreeSpin || featureContext.CurrentResponse.Spin.WasRegularSpin && HasAmazeIcons(featureContext.CurrentResponse);
        }

        private bool HasAmazeIcons(SpinResponseEx response)
        {
            foreach (var reelMapping in _amazeIconsByReelMapping)
            {
                var responseIcons = response.Icons.Where(i => i.ReelIndex == reelMapping.Key).Select(i => i.IconId);
                var hasAmazeIcons = reelMapping.Value.Intersect(responseIcons).Any();
                // This is true for every key below Count - 1; with five entries, keys 0 to 3 must
                // hold a mapped icon, while a miss on key 4 or higher does not fail the check.
                var isLastReel = reelMapping.Key < _amazeIconsByReelMapping.Count - 1;
                if (!hasAmazeIcons && isLastReel)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
