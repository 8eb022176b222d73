/*
 * Reads two flags from a spin response's feature states. One is whether the RESPIN state carries
 * the external combination value; the other is whether the FEATURE_MODE super coin grab layout
 * value is positive.
 */
using System;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Games.Game493
{
    public static class GrizzlyKingUtils
    {
        public static bool HasExternalBonusReward(SpinResponseEx response)
        {
            // Only the first RESPIN state is checked. A missing state or a missing value both end
            // the null-conditional chain as null, giving false.
            return response.FeatureStates.FirstOrDefault(s => s.FeatureType == "RESPIN")?.Values.FirstOrDefault(value => value.name == GrizzlyKingConstants.ExternalGameCombinationFeatureState) != null;
        }

        public static bool IsSuperCoinGrab(SpinResponseEx response)
        {
            var progressiveFeatureModeStateValue = response.FeatureStates
                .Where(fs => fs.FeatureType == "FEATURE_MODE")
                .Select(fs => fs.GetFeatureStateValue(GrizzlyKingConstants.SuperCoinGrabLayoutValue, Convert.ToInt32))
                .FirstOrDefault();

            // With no FEATURE_MODE state, FirstOrDefault yields the default value, which fails the
            // > 0 test, so the result is false.
            return progressiveFeatureModeStateValue > 0;
        }
    }
}
