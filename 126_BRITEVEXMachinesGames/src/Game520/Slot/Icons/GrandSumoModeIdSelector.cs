/*
 * Picks a reels mode id for a spin by looking up string keys in two injected dictionaries: a
 * default map keyed "freespins" or "regular", and an independent map keyed "regular" or "respin_"
 * plus the respin mode. The respin mode is the RespinMode value of the first FEATURE_MODE feature
 * state. When that value is 0 or no such state exists, it falls back to the response's previous
 * respin mode id. GetActualReelsModeId uses the independent map only when the next spin will be a
 * respin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector;

namespace BRITEVEX.Machines.Games.Game520.Slot.Icons
{
    public class GrandSumoModeIdSelector : ICashReelsModeIdSelector
    {
        public Dictionary<string, int> DefaultReelsModeIds { get; }
        public Dictionary<string, int> IndependentReelsModeIds { get; }

        private const string RespinMode = "RespinMode";
        private const string RespinsModeKey = "respin_{0}";

        public GrandSumoModeIdSelector(Dictionary<string, int> defaultReelsModeIds, Dictionary<string, int> independentReelsModeIds)
        {
            DefaultReelsModeIds = defaultReelsModeIds;
            IndependentReelsModeIds = independentReelsModeIds;
        }

        public int GetDefaultReelsModeId(SpinResponseEx spinResponse)
        {
            var key = spinResponse.Spin.NextSpinWillBeFreeSpin ? "freespins" : "regular";
            // The Dictionary indexer throws KeyNotFoundException for a missing key, so both
            // "freespins" and "regular" must be configured.
            return DefaultReelsModeIds[key];
        }

        public int GetIndependentReelsModeId(SpinResponseEx spinResponse)
        {
            var respinMode = GetRespinModeld(spinResponse);
            // The respin mode is computed even when no respin follows. Example: mode 3 with a
            // pending respin gives "respin_3"; without a pending respin the key is "regular".
            var key = spinResponse.Respin.NextSpinWillBeRespin ? string.Format(RespinsModeKey, respinMode) : "regular";
            return IndependentReelsModeIds[key];
        }

        public int GetActualReelsModeId(SpinResponseEx spinResponse)
        {
            return spinResponse.Respin.NextSpinWillBeRespin ? GetIndependentReelsModeId(spinResponse) : GetDefaultReelsModeId(spinResponse);
        }

        public int GetRealIndependentReelsModeId(SpinResponseEx spinResponse)
        {
            var respinMode = GetRespinModeld(spinResponse);
            // Unlike GetIndependentReelsModeId, this always builds the respin key, even when no
            // respin is pending, so a "respin_" entry must exist for that mode.
            var key = string.Format(RespinsModeKey, respinMode);
            return IndependentReelsModeIds[key];
        }

        public int GetRespinId(SpinResponseEx currentResponse)
        {
            // Returns the raw RespinMode value with no fallback; FirstOrDefault yields 0 when no
            // FEATURE_MODE state exists.
            return currentResponse.FeatureStates
                .Where(fs => fs.FeatureType == "FEATURE_MODE")
                .Select(fs => fs.GetFeatureStateValue<int>(RespinMode, Convert.ToInt32))
                .FirstOrDefault();
        }

        private int GetRespinModeld(SpinResponseEx currentResponse)
        {
            var mode = currentResponse.FeatureStates
                .Where(fs => fs.FeatureType == "FEATURE_MODE")
                .Select(fs => fs.GetFeatureStateValue<int>(RespinMode, Convert.ToInt32))
                .FirstOrDefault();

            // 0 stands for "no mode in this response", so the previous respin mode id carries over
            // across respins.
            if (mode != 0)
            {
                return mode;
            }

            return currentResponse.Respin.PreviousRespinModeId;
        }
    }
}
