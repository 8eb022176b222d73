/*
 * Applies a ModifyResponseDto to a SpinResponseEx in place. Modify runs each part whose data is
 * present, in a fixed order, through helpers that add to, replace or clear the free-spin counters,
 * append feature triggers and add to the win amount. The order matters where two parts write the
 * same field, as with RestoredIconsIndexes.
 */
using System;

namespace BRITEVEX.Machines.Networking.Model
{ 
    public static class ResponseModifier
    {
        public static void Modify(SpinResponseEx response, ModifyResponseDto modifyDto)
        {
            // modifyDto must be non-null; each null part is skipped.
            if (modifyDto.ModifyFreeSpinData != null)
            {
                ModifyFreeSpin(response, modifyDto.ModifyFreeSpinData);
            }

            if (modifyDto.ModifyFeatureData != null)
            {
                ModifyFeatureState(response, modifyDto.ModifyFeatureData);
            }

            if (modifyDto.ModifyWinAmountData != null)
            {
                ModifyBonus(response, modifyDto.ModifyWinAmountData);
            }

            if (modifyDto.ResetIsBonusOnExit)
            {
                response.IsBonus = false;
            }

            // Clears the restored icons, then reruns the per-spin model updates with the response
            // as its own previous response, so those models read the cleared state.
            if (modifyDto.ResetSticky)
            {
                response.RestoredIconsIndexes = new object[]{};
                response.InitializateSpinResponse(response);
            }

            // Runs after the sticky reset, so when both are set the coin-grab indexes replace the
            // cleared array.
            if (modifyDto.ModifyCoinGrabStartData != null)
            {
                response.RestoredIconsIndexes = modifyDto.ModifyCoinGrabStartData.RestoredIconsIndexes;
            }
        }

        /// <summary>
        /// Dispatches on runtime type, testing SkipFreeSpins before ReplaceFreeSpins; any other
        /// ModifyFreeSpin adds spins.
        /// </summary>
        private static void ModifyFreeSpin(SpinResponseEx response, ModifyFreeSpin data)
        {
            if (data is SkipFreeSpins)
            {
                SkipFreeSpins(response, data);
            }
            else if (data is ReplaceFreeSpins)
            {
                ReplaceFreeSpins(response,data);
            }
            else
            {
                AddFreeSpins(response, data);
            }
        }

        /// <summary>
        /// Overwrites the counters with the new award and leaves FreeSpinsMultiplier unchanged.
        /// </summary>
        private static void ReplaceFreeSpins(SpinResponseEx response, ModifyFreeSpin data)
        {
            response.FreeSpins.Count = data.Count;
            response.FreeSpins.IsBegin = true;
            response.FreeSpinsWon = data.Count;
            response.InitialFsWinAmount = data.InitialFsWinAmount;
            response.TotalFreeSpins = data.Count;
            response.FreeSpinModeId = data.ModeId;
            response.FreeSpinsAmount = data.FreeSpinsAmount;
        }

        /// <summary>
        /// Counts and amounts are summed, while the initial win amount, mode id and multiplier are
        /// overwritten; for example, 3 remaining spins plus data.Count 5 gives a count of 8.
        /// </summary>
        private static void AddFreeSpins(SpinResponseEx response, ModifyFreeSpin data)
        {
            response.FreeSpins.Count += data.Count;
            response.FreeSpins.IsBegin = true;
            response.FreeSpinsWon += data.Count;
            response.InitialFsWinAmount = data.InitialFsWinAmount;
            response.TotalFreeSpins += data.Count;
            response.FreeSpinModeId = data.ModeId;
            response.FreeSpinsAmount += data.FreeSpinsAmount;
            response.FreeSpinsMultiplier = data.Multiplier;
        }

        private static void SkipFreeSpins(SpinResponseEx response, ModifyFreeSpin data)
        {
            // Must run before Count is zeroed: with TotalFreeSpins 10 and 4 spins left, the total
            // becomes 6.
            response.TotalFreeSpins -= response.FreeSpins.Count;
            response.FreeSpins.Count = 0;
            response.FreeSpins.IsBegin = false;
            response.FreeSpinsWon = 0;

            response.FreeSpinsAmount += data.FreeSpinsAmount;
        }

        private static void ModifyBonus(SpinResponseEx response, ModifyWinAmount data)
        {
            response.WinAmount += data.WinAmount;
        }

        private static void ModifyFeatureState(SpinResponseEx response, ModifyFeature modifyFeature)
        {
            //Concat не годится, т.к. он возвращает не тот же тип, что был
            var features = new GameNRE.Model.NreFeaturesTrigger[response.FeaturesTrigger.Length + modifyFeature.FeatureTriggers.Length];
            // Existing triggers come first and the new ones follow; both arrays must be non-null
            // because their lengths are read.
            Array.Copy(response.FeaturesTrigger, features, response.FeaturesTrigger.Length);
            Array.Copy(modifyFeature.FeatureTriggers, 0, features, response.FeaturesTrigger.Length, modifyFeature.FeatureTriggers.Length);
            response.FeaturesTrigger = features;

            // The feature states are replaced, not merged.
            response.FeatureStates = modifyFeature.FeatureStates;
        }
    }
}
