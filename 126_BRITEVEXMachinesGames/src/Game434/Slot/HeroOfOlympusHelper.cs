/*
 * Sums the coin values of the COMBINATION feature triggers that belong to combinations made of
 * fly-coin icons; with no matching triggers, Sum returns 0.
 */
using System.Linq;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Games.Game434.Slot
{
    internal static class HeroOfOlympusHelper
    {
        internal static double GetWinCoinsAmount(SpinResponseEx response)
        {
            var flyCoinsIds = response.Combination.GetAll()
                .ByIconIds(HeroOfOlympusConstants.FlyCoinsIconIds)
                .Select(c => c.Id);

            // The trigger type filter comes first, so triggers of other types never count, even if
            // their ids match a fly-coin combination id.
            return response.FeaturesTrigger
                .ByTriggerType("COMBINATION")
                .ByTriggerIds(flyCoinsIds)
                .GetCoinsValues()
                .Sum();
        }
    }
}
