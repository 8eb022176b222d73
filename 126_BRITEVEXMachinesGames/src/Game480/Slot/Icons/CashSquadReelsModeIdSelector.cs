/*
 * Maps a spin response to a reels mode id by looking up a string key in one of two tables. When a
 * respin comes next, the key is "respin" plus the respin mode, looked up in the independent table.
 * Otherwise the key is "freespins" plus the engine index for a coming free spin, or "regular",
 * looked up in the default table. A key missing from a table throws KeyNotFoundException from the
 * dictionary indexer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector;

namespace BRITEVEX.Machines.Games.Game480.Slot.Icons
{
    public class CashSquadReelsModeIdSelector : ICashReelsModeIdSelector
    {
        public Dictionary<string, int> DefaultReelsModeIds { get; }
        public Dictionary<string, int> IndependentReelsModeIds { get; }

        public CashSquadReelsModeIdSelector(Dictionary<string, int> defaultReelsModeIds, Dictionary<string, int> independentReelsModeIds)
        {
            DefaultReelsModeIds = defaultReelsModeIds;
            IndependentReelsModeIds = independentReelsModeIds;
        }

        public int GetDefaultReelsModeId(SpinResponseEx spinResponse)
        {
            // For example, a free-spin mode that maps to engine 6 gives the key "freespins6".
            var key = spinResponse.Spin.NextSpinWillBeFreeSpin ? GetModeKeyByFreeSpinModeId(spinResponse.FreeSpinModeId) : "regular";
            return DefaultReelsModeIds[key];
        }

        public int GetIndependentReelsModeId(SpinResponseEx spinResponse)
        {
            var respinModeId = GetRespinModeld(spinResponse);
            // For example, a respin mode of 2 gives the key "respin2".
            var key = $"respin{respinModeId}";
            return IndependentReelsModeIds[key];
        }

        public int GetActualReelsModeId(SpinResponseEx spinResponse)
        {
            return !spinResponse.Respin.NextSpinWillBeRespin
                ? GetDefaultReelsModeId(spinResponse)
                : GetIndependentReelsModeId(spinResponse);
        }

        private static string GetModeKeyByFreeSpinModeId(int freeSpinModeId)
        {
            var engineIndex = CashSquadConstants.EngineByFsModeId[freeSpinModeId];
            var reelsModeId = $"freespins{engineIndex}";
            return reelsModeId;

        }

        private static int GetRespinModeld(SpinResponseEx currentResponse)
        {
            // Takes the RespinMode value of the first FEATURE_MODE feature state. With no such
            // state, FirstOrDefault yields 0.
            var respinModeId = currentResponse.FeatureStates
                .Where(fs => fs.FeatureType == "FEATURE_MODE")
                .Select(fs => fs.GetFeatureStateValue("RespinMode", Convert.ToInt32))
                .FirstOrDefault();
            
            // A mode of 0 falls back to the previous respin mode id carried in the response.
            return respinModeId != 0 ? respinModeId : currentResponse.Respin.PreviousRespinModeId;
        }
    }
}
