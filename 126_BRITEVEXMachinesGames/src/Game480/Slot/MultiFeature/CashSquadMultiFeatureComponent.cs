/*
 * Rewrites spin responses so that free spins and respins granted through multi-feature triggers
 * appear in the response's standard free-spin and RESPIN data. OnSpinResponse adjusts each
 * incoming response as it arrives. Run applies the triggered data to CurrentResponse and clears
 * free spins left on PreviousResponse. All changes go through ResponseModifier.Modify by way of
 * the two private helpers.
 */
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type;

namespace BRITEVEX.Machines.Games.Game480.Slot.MultiFeature
{
    public class CashSquadMultiFeatureComponent : SlotComponentBase, IFeature
    {
        public const string CashSquadMultiFeatureId = "CashSquadMultiFeatureId";


        public FeatureIdentifier Identifier { get; }
        public FeatureStatus Status { get; }
        public CashSquadMultiFeatureComponent()
        {
            Identifier = new FeatureIdentifier(CashSquadMultiFeatureId, 0);
            Status = new FeatureStatus();
        }

        public void OnSpinResponse(SpinResponseEx spinResponse)
        {
            // A null result skips the free-spin rewrite below.
            var appliedFsData = CashSquadUtils.GetAppliedFreeSpinData(spinResponse);

            var isFreeSpins = new IsFreeSpinsDetectorCommand(spinResponse, PreviousResponse).GetCommandResult();
            var isLastRespin = new IsLastRespinCommand(spinResponse).GetCommandResult();

            // The copy happens only outside running free spins and not on the last respin, with
            // count, mode id and initial win taken from the applied data.
            if (appliedFsData != null && !isFreeSpins && !isLastRespin)
            {
                var modifyFreeSpinData = new ModifyFreeSpin(
                    appliedFsData.freeSpinCount,
                    appliedFsData.freeSpinModeId,
                    appliedFsData.initialFreeSpinWinAmount);
                ModifySpinResponse(spinResponse, modifyFreeSpinData);
            }

            // Evaluated after the free-spin rewrite above, so the detector runs on the already
            // modified response.
            var isLastFreeSpins = new IsLastFreeSpinsDetectorCommand(spinResponse, PreviousResponse).GetCommandResult();
            // When a respin follows the last free spins or the last respin, the RESPIN counters
            // are reset to 0.
            if (spinResponse.Respin.NextSpinWillBeRespin && (isLastFreeSpins || isLastRespin))
            {
                ModifyRespinFeatureStates(spinResponse, 0);
            }
        }

        public void Run(string actionName = null)
        {
            Status.State = FeatureState.Started;

            var appliedFreeSpinData = CashSquadUtils.GetAppliedFreeSpinData(CurrentResponse);
            if (appliedFreeSpinData != null)
            {
                // Free spins still on the previous response are cleared to count 0 and mode -1
                // before the new data is written to the current response.
                if (PreviousResponse != null && PreviousResponse.FreeSpins.Count != 0)
                {
                    var modifyFreeSpinData = new ModifyFreeSpin(0, -1);
                    ModifySpinResponse(PreviousResponse, modifyFreeSpinData);
                }

                var modifyFreeSpinData2 = new ModifyFreeSpin(
                    appliedFreeSpinData.freeSpinCount,
                    appliedFreeSpinData.freeSpinModeId,
                    appliedFreeSpinData.initialFreeSpinWinAmount);
                ModifySpinResponse(CurrentResponse, modifyFreeSpinData2);
            }

            // Only the first RespinResults entry is used, and its respinCount becomes both TOTAL
            // and CURRENT.
            var appliedRespinsData = CurrentResponse.FeaturesTrigger.GetValues<NreAppliedRespinsInfo>(FeaturesType.RespinResults).FirstOrDefault();
            if (appliedRespinsData != null)
            {
                ModifyRespinFeatureStates(CurrentResponse, appliedRespinsData.respinCount);
            }

            Status.State = FeatureState.Completed;
        }

        public void TrySkip()
        {
        }

        private static void ModifySpinResponse(SpinResponseEx spinResponse, ModifyFreeSpin modifyFreeSpinData)
        {
            ResponseModifier.Modify(spinResponse, new ModifyResponseDto { ModifyFreeSpinData = modifyFreeSpinData });
        }

        /// <summary>
        /// Replaces the whole Values array of the first RESPIN state with TOTAL and CURRENT both
        /// set to respinsCount, so 3 gives TOTAL 3 and CURRENT 3; any other values on that state
        /// are dropped.
        /// </summary>
        private static void ModifyRespinFeatureStates(SpinResponseEx spinResponse, int respinsCount)
        {
            var respinFeatureState = spinResponse.FeatureStates.FirstOrDefault(s => s.FeatureType == "RESPIN");
            if (respinFeatureState != null)
            {
                respinFeatureState.Values = new[]
                {
                    new NreNameValueItem
                    {
                        name = "TOTAL",
                        value = respinsCount
                    },
                    new NreNameValueItem
                    {
                        name = "CURRENT",
                        value = respinsCount
                    }
                };
            }
            // Runs even when no RESPIN state exists, resubmitting the response's existing triggers
            // and feature states unchanged.
            ResponseModifier.Modify(spinResponse, new ModifyResponseDto { ModifyFeatureData = new ModifyFeature(spinResponse.FeaturesTrigger, spinResponse.FeatureStates) });
        }
    }
}
