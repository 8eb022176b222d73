/*
 * Static helpers that read a spin response for this game's multiple game fields. They find which
 * field the applied free spins or respins point to, count chip icons on a field, decide whether a
 * field's icons are replaced after coin grab, read the respin mode, and gather delayed free-spin
 * and respin features into DTOs tagged with a game zone. TryReplaceIconsAfterCoinGrab combines
 * GetNextActiveGameField, IsRespinFinished and GetChipsIconsCount. Several methods share
 * GetAppliedFreeSpinData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.Machines.Games.Game480.Slot.Icons;
using BRITEVEX.Machines.Games.Game480.Slot.MultiFeature;
using BRITEVEX.Machines.Games.Game480.Slot.Results;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Games.Game480.Slot
{
    public class CashSquadUtils
    {
        /// <summary>
        /// Runs ReplaceIconsForNoWinLineCommand for a field that comes before the next featured
        /// field and whose respin counts as finished. The command works from extractedViewReels
        /// into viewReels. Returns true only when the command ran.
        /// </summary>
        public static bool TryReplaceIconsAfterCoinGrab(int engineIndex, SpinResponseEx spinResponse,
            List<List<int>> viewReels, List<List<int>> extractedViewReels)
        {
            var needToCorrectIcons = false;
            var nextFeaturedGameFieldIndex = GetNextActiveGameField(spinResponse);
            
            // With no applied feature, the next field index is 12, so every engine index below 12
            // passes the first test.
            if (engineIndex < nextFeaturedGameFieldIndex && IsRespinFinished(engineIndex, spinResponse, extractedViewReels))
            {
                new ReplaceIconsForNoWinLineCommand(extractedViewReels, viewReels,
                    CashSquadConstants.MappingReels[engineIndex], engineIndex).Execute();

                needToCorrectIcons = true;
            }
           
            return needToCorrectIcons;
        }

        private static bool IsRespinFinished(int engineIndex, SpinResponseEx spinResponse,
            List<List<int>> extractedViewReels)
        {
            // Six or more chip icons count as finished. With fewer, only the first regular-mode
            // field counts as finished, and only if some reel shows a VegasDimmedIcons id.
            if (GetChipsIconsCount(engineIndex, extractedViewReels) < 6)
            {
                return engineIndex == CashSquadConstants.RegularModeGameFields.First() &&
                       extractedViewReels.Any(viewReel => viewReel.Intersect(CashSquadConstants.VegasDimmedIcons).Any());
            }

            return true;
        }

        /// <summary>
        /// Applied free spins take precedence and give their engine's position in
        /// FreeSpinModeGameFields. Otherwise, applied respins give their mode id's position in
        /// CoinGrabModeGameFields. With neither, the result stays 12.
        /// </summary>
        public static int GetNextActiveGameField(SpinResponseEx spinResponse)
        {
            var nextFeaturedGameFieldIndex = 12;
            var appliedDelayedFreeSpinsInfo = GetAppliedFreeSpinData(spinResponse);

            if (appliedDelayedFreeSpinsInfo != null)
            {
                var nextEngine = CashSquadConstants.EngineByFsModeId[appliedDelayedFreeSpinsInfo.freeSpinModeId];
                nextFeaturedGameFieldIndex = CashSquadConstants.FreeSpinModeGameFields.IndexOf(nextEngine);
            }
            else
            {
                var appliedRespinsInfo = spinResponse.FeaturesTrigger.GetValues<NreAppliedRespinsInfo>(FeaturesType.AppliedRespins).FirstOrDefault();
                if (appliedRespinsInfo != null)
                {
                    nextFeaturedGameFieldIndex = CashSquadConstants.CoinGrabModeGameFields.IndexOf(appliedRespinsInfo.respinModeId);
                }
            }
            
            return nextFeaturedGameFieldIndex;
        }

        public static int GetChipsIconsCount(int engineIndex, List<List<int>> viewReels)
        {
            // The range test is strict at both ends: engine 2 keeps ids 201 to 299, so 200 and 300
            // are excluded.
            var chipIconIdsForCurrentGameField = CashSquadConstants.FastCashIconRegularIndexes
                .Concat(CashSquadConstants.FastCashIconRespinIndexes)
                .Concat(CashSquadConstants.BigChipIconsIndexes)
                .Where(i => engineIndex * 100 < i &&
                            i < engineIndex * 100 + 100)
                .ToArray();

            // Counts every matching icon on every reel, so repeated icons each add one.
            return viewReels
                .SelectMany(reel => reel)
                .Count(icon => chipIconIdsForCurrentGameField.Contains(icon));
        }

        /// <summary>
        /// Returns null when no SPIN-triggered, USER-targeted applied delayed free spins exist.
        /// </summary>
        public static NreDelayedFreeSpinsInfo GetAppliedFreeSpinData(SpinResponseEx spinResponse)
        {
            return spinResponse.FeaturesTrigger
                .ByTriggerType("SPIN").ByTargetType("USER")
                .GetValues<NreDelayedFreeSpinsInfo>(FeaturesType.AppliedDelayedFreeSpins)
                .FirstOrDefault();
        }

        public static bool IsNextSpinWillBeFirstFreeSpin(SpinResponseEx spinResponse)
        {
            var appliedFreeSpinsInfo = GetAppliedFreeSpinData(spinResponse);
            // True when the spin flag is set, and also when an applied delayed free-spin trigger
            // exists even though the flag is false.
            return spinResponse.Spin.NextSpinWillBeFirstFreeSpin || appliedFreeSpinsInfo != null;
        }

        public static int GetRespinMode(SpinResponseEx spinResponse)
        {
            // This branch needs both conditions: free spins continue and the next spin starts
            // respins. Then the mode comes from the FEATURE_MODE state, with 0 if that state is
            // missing.
            if (spinResponse.Spin.NextSpinWillBeFreeSpin && 
                spinResponse.Respin.NextSpinWillBeFirstRespin)
            {
                return spinResponse.FeatureStates
                    .Where(fs =>  fs.FeatureType == "FEATURE_MODE")
                    .Select(fs => fs.GetFeatureStateValue("RespinMode", Convert.ToInt32))
                    .FirstOrDefault();
            }
            
            var appliedRespinInfo = spinResponse.FeaturesTrigger.GetValues<NreAppliedRespinsInfo>(FeaturesType.AppliedRespins).FirstOrDefault();
            // Falls back to the applied respins trigger, and to 0 when there is none.
            return appliedRespinInfo?.respinModeId ?? 0;
        }

        /// <summary>
        /// Builds one DTO per DELAYED_ZONAL_FREE_SPINS state, then one per DELAYED_ZONAL_RESPINS
        /// state, so free-spin entries come first. The list is empty when neither kind is present.
        /// </summary>
        public static List<DelayedFeatureDto> GetDelayedFeatures(SpinResponseEx spinResponse)
        {
            var delayedFeatures = new List<DelayedFeatureDto>();

            var freeSpinFeatures = spinResponse.FeatureStates
                .Where(feature => feature.FeatureType == "DELAYED_ZONAL_FREE_SPINS").ToArray();

            foreach (var freeSpinFeature in freeSpinFeatures)
            {
                var freeSpinsMode = freeSpinFeature.GetFeatureStateValue("FREE_SPINS_MODE_ID", Convert.ToInt32);
                var totalSpins = freeSpinFeature.GetFeatureStateValue("FREE_SPINS", Convert.ToInt32);
                var currentWin = freeSpinFeature.GetFeatureStateValue("FREE_SPINS_INIT_WIN_AMOUNT", Convert.ToDouble);
                var gameZoneIndex = GetGameZoneIndexByMode(freeSpinsMode, DelayedFeatureType.FreeSpins);
                
                delayedFeatures.Add(new DelayedFeatureDto(DelayedFeatureType.FreeSpins, freeSpinsMode, totalSpins, currentWin, gameZoneIndex));
            }

            var respinsFeatures = spinResponse.FeatureStates
                .Where(feature => feature.FeatureType == "DELAYED_ZONAL_RESPINS").ToArray();

            foreach (var respinsFeature in respinsFeatures)
            {
                var respinsMode = respinsFeature.GetFeatureStateValue("RESPINS_MODE_ID", Convert.ToInt32);
                // The respin count is read from the CURRENT key.
                var totalRespins = respinsFeature.GetFeatureStateValue("CURRENT", Convert.ToInt32);
                var currentWin = respinsFeature.GetFeatureStateValue("RESPINS_INIT_WIN_AMOUNT", Convert.ToDouble);
                var gameZoneIndex = GetGameZoneIndexByMode(respinsMode, DelayedFeatureType.FreeSpins);
                
                delayedFeatures.Add(new DelayedFeatureDto(DelayedFeatureType.Respins, respinsMode, totalRespins, currentWin, gameZoneIndex));
            }
            
            return delayedFeatures;
        }

        /// <summary>
        /// Returns zone 1, 2 or 3 for mode ids in the Eastern, Pharaon or Apollo free-spin sets, or
        /// equal to 9, 10 or 11 respectively, and 0 otherwise. Checks run in that order, so an id
        /// found in two sets gets the lower zone.
        /// </summary>
        private static int GetGameZoneIndexByMode(int modeId, DelayedFeatureType featureType)
        {
            if (CashSquadConstants.EasternFreeSpinModeIds.Contains(modeId) || modeId == 9)
            {
                return 1;
            }
            if (CashSquadConstants.PharaonFreeSpinModeIds.Contains(modeId) || modeId == 10)
            {
                return 2;
            }
            if (CashSquadConstants.ApolloFreeSpinModeIds.Contains(modeId) || modeId == 11)
            {
                return 3;
            }

            return 0;
        }
    }
}
