/*
 * Asks the features service for the given segments only, with no feature ids, and returns the
 * segment ids of the resulting profile as a new array.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.API.Commands;
using BRITEVEX.Segmentation.Service;
using BRITEVEX.Segmentation.Settings;

namespace BRITEVEX.Segmentation.Commands
{
    public class GetSegmentIdsCommand : IGetSegmentIdsCommand
    {
        private readonly IFeaturesService _featuresService;

        public GetSegmentIdsCommand(IFeaturesService featuresService)
        {
            _featuresService = featuresService;
        }

        public async Task<GameFeature[]> Execute(IEnumerable<GameFeature> segmentIds)
        {
            var features = await _featuresService.GetFeatures(segmentIds);
            // The identity Select only copies the segments into a fresh array, and the profile's
            // feature ids are dropped.
            return features.Segments.Select(id => id).ToArray();
        }
    }
}
