/*
 * Extracts the upgrade entries from a spin response's MYSTERY_ICON advertising trigger and returns
 * a new empty list when no such trigger exists.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.NudgingIcon
{
    public class NudgingIconUtil
    {
        public static List<NreUpgradeWinInfo> GetReplacedIcons(SpinResponseEx spinResponse)
        {
            // Only the first matching trigger is read, and its values that are not
            // NreUpgradeWinInfo are skipped.
            var replaceFeature = spinResponse.FeaturesTrigger.FirstOrDefault(f => f.TriggerType == "MYSTERY_ICON" && f.WinType == FeaturesType.ADVERTISING);

            if (replaceFeature == null)
                return new List<NreUpgradeWinInfo>();

            var iconsToReplace = new List<NreUpgradeWinInfo>();
            foreach (var value in replaceFeature.Values)
            {
                if (value is NreUpgradeWinInfo upgradeWinInfo)
                    iconsToReplace.Add(upgradeWinInfo);
            }

            return iconsToReplace;
        }
    }
}
