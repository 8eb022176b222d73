// Written from the program's callers (the feature sets of 125 and 126): finds the feature when one of the given icons stands on the reels.
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons
{
    public class ReelsIconIndexFeatureDetector : FeatureDetectorBase
    {
        private readonly int[] _iconIds;

        public ReelsIconIndexFeatureDetector(params int[] iconIds)
        {
            _iconIds = iconIds;
        }

        protected override bool CustomDetect(IResponseFeatureContext featureContext) =>
            featureContext.CurrentResponse.Icons != null && featureContext.CurrentResponse.Icons.Any(i => _iconIds.Contains(i.IconId));
    }
}
