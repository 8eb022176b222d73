/*
 * Shared checks for game mania: whether a spin response has a progressive feature state, false for
 * a null response, and whether an external game name exactly equals either super game mania wheel
 * asset.
 */
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.PackageExtensions.Extensions;

namespace BRITEVEX.Machines.Games.Game489.GameMania
{
    public static class GameManiaHelper
    {
        public static bool HasProgressiveFeature(SpinResponseEx resp)
        {
            return resp != null &&
                   resp.FeatureStates.Any(fs => fs.FeatureType == Constants.FeatureTypes.PROGRESSIVE_FEATURE);
        }

        public static bool IsExternalGameSuperGameMania(string externalGameName)
        {
            return externalGameName == Constants.ServerAssets.SmokinRapidWheelSuperGM ||
                   externalGameName == Constants.ServerAssets.SmokinRapidWheelSuperGMSlotoQuest;
        }
    }
}
