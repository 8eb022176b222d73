/*
 * Picks the reel-config key for a spin from the booster values in its first FEATURE_MODE feature
 * state. It returns a combined key when both values are present and that key is configured, and
 * otherwise the booster id alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;

namespace BRITEVEX.Machines.Games.Game503.Slot
{
    public class GetMeAStoryBoosterFakeReelsProvider
    {
        /// <summary>
        /// Example: boosterId 3 and boosterValue 5 give 305, returned only if ReelsByFreeSpinModeId
        /// has key 305, otherwise 3; a missing booster id yields -1.
        /// </summary>
        public static int BoosterSpinModifier(SpinResponseEx response, ConfigDataSource configDataSource)
        {
            var boosterId = GetStateValue("boosterId", response);
            var boosterValue = GetStateValue("boosterValue", response);

            if (boosterId > 0 && boosterValue > 0)
            {
                var configKey = boosterId * 100 + boosterValue;
                if (IsConfigExists(configKey, configDataSource.GameConfig.RegularSpinConfig.ReelsByFreeSpinModeId))
                {
                    return configKey;
                }
            }

            return boosterId;
        }

        private static int GetStateValue(string name, SpinResponseEx spinResponse)
        {
            // -1 means "absent" and is kept when there is no FEATURE_MODE state or the value is
            // zero or negative.
            var result = -1;

            var featureState = spinResponse.FeatureStates.ByFeatureType("FEATURE_MODE").FirstOrDefault();
            if (featureState != null)
            {
                var value = featureState.GetFeatureStateValue(name, Convert.ToInt32);
                if (value > 0)
                {
                    result = value;
                }
            }

            return result;
        }

        private static bool IsConfigExists(int key, Dictionary<int, int[][]> reelsByFreeSpinModeId)
        {
            return reelsByFreeSpinModeId.Keys.Contains(key);
        }
    }
}
