/*
 * Tells whether a spin response won an external free-spin or bonus game whose type appears in a
 * machine-to-type map.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;


// ReSharper disable once CheckNamespace
namespace BRITEVEX.Machines.Games.Game447.Slot
{
    public static class RapidChiliUtils
    {
        public static bool WonExternalBonusGame(SpinResponseEx response, Dictionary<int, string> fsBonusTypeByMachineId = null)
        {
            fsBonusTypeByMachineId = fsBonusTypeByMachineId ?? RapidChiliConstants.FsBonusTypeByMachineId;

            // Only triggers with at least one value are kept, so Values[0] below is in range.
            // ToArray takes a snapshot of the matches before the loop runs.
            foreach (var featureTrigger in response.FeaturesTrigger.Where(item => item.WinType == GameNRE.Model.FeaturesType.EXTERNAL_FREE_AND_BONUS && item.Values != null && item.Values.Length > 0).ToArray())
            {
                var externalGameInfo = featureTrigger.Values[0] as GameNRE.Model.NreExternalGameInfo;
                // Only the map's values are searched; its machine-id keys play no part in the
                // result.
                if (externalGameInfo != null && fsBonusTypeByMachineId.ContainsValue(externalGameInfo.gameType))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
