/*
 * Turns a spin response into the watermark map used by the other components. Icon feature triggers
 * that target the visible reels become entries keyed by a short icon position, valued by the
 * summed coins of each trigger.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.MAAS.Machines.Components.SilverLionCG.Watermarks
{
    public static class SilverLionWatermarksUtils
    {
        public static Dictionary<int, double> GetPositionsWithValues(SpinResponseEx responseEx)
        {
            var watermarkNreTriggers = responseEx
                .FeaturesTrigger
                .ByWinType(GameNRE.Model.FeaturesType.Icon)
                .ByTriggerType("ICON")
                .ByTargetType("VIEW_REELS");

            var result = new Dictionary<int, double>();

            foreach (var watermarkNreTrigger in watermarkNreTriggers)
            {
                var position = watermarkNreTrigger.TriggerId;
                var icon = responseEx.Icons.FirstOrDefault(iconInfo => iconInfo.Position == position);
                var value = new[] { watermarkNreTrigger }.GetCoinsValues().Sum();
                var shortIconPosition = GetShortIconPosition(icon.GameFieldIndex, icon.ReelIndex, icon.LineIndex);
                // When two triggers resolve to the same position, the later one overwrites the
                // earlier value.
                result[shortIconPosition] = value;
            }

            return result;
        }

        public static int GetShortIconPosition(int gameFieldIndex, int reelIndex, int lineIndex)
        {
            return 100 * gameFieldIndex + 10 * reelIndex + lineIndex;
        }
    }
}
