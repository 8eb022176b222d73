/*
 * Decides whether a spin response won a machine jackpot by trying four message layouts in turn.
 * These are typed jackpot-feature triggers, two older user-targeted progressive layouts,
 * checkpoint triggers at coordinate 1, and checkpoint triggers for each win counted by the
 * progressive delta. Each layout check returns false when FeaturesTrigger is null.
 * GetWinCheckpoints is the shared step that turns won checkpoint coordinates into matching
 * CHECKPOINT triggers.
 */
using System;
using System.Linq;
using Core.Utils;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.SpinActivityNotification.CustomEventsHandling;
using BRITEVEX.Machines.Slots.Components.SpinActivityNotification.NotificationPredicates.Contract;

namespace BRITEVEX.Machines.Slots.Components.SpinActivityNotification.NotificationPredicates
{
    public class IsMachineJackpotPredicate : ISpinActivityEvaluatorPredicate
    {
        public bool Evaluate(SpinResponseEx currentResponse, SpinActivityDto spinActivityDto)
        {
            // || short-circuits, so later layouts are parsed only when earlier ones found nothing.
            return
                CheckMachineJackpotFromFeatureMessages(currentResponse) ||
                CheckMachineJackpotFromOldFeatureMessages(currentResponse) ||
                CheckMachineJackpotFromObsoleteJackpotFeatureMessages(currentResponse) ||
                CheckMachineJackpotFromMultiJackpotFeatureMessages(currentResponse);
        }

        private static bool CheckMachineJackpotFromFeatureMessages(SpinResponseEx response)
        {
            if (response.FeaturesTrigger == null)
                return false;

            // Select adds no filter. Any stops at the first value, so the result is true when any
            // JackpotFeature trigger has at least one value. That first value must convert to int,
            // and Values must be an object[], or the call throws.
            return response.FeaturesTrigger
                .ByWinType(FeaturesType.JackpotFeature)
                .SelectMany(f => (object[])f.Values)
                .Select(Convert.ToInt32)
                .Any();
        }

        private static bool CheckMachineJackpotFromOldFeatureMessages(SpinResponseEx response)
        {
            if (response.FeaturesTrigger == null)
                return false;

            // Both older variants are evaluated before combining, unlike the short-circuit in
            // Evaluate.
            var isJackpotFancyCats370 = CheckMachineJackpotFromOldFancyCats370FeatureMessages(response);
            var isJackpotFromCommon = CheckMachineJackpotFromOldCommonFeatureMessages(response);

            return isJackpotFancyCats370 || isJackpotFromCommon;
        }

        private static bool CheckMachineJackpotFromObsoleteJackpotFeatureMessages(SpinResponseEx response)
        {
            if (response.FeaturesTrigger == null)
                return false;
            
            // Coordinate 1 is the same first value the multi-jackpot check starts from.
            var checkpoints = GetWinCheckpoints(response.FeaturesTrigger, 1);
            return checkpoints.Any();
        }

        private static bool CheckMachineJackpotFromMultiJackpotFeatureMessages(SpinResponseEx response)
        {
            if (response.FeaturesTrigger == null)
                return false;
            
            // Distinct means each progressive target is examined once even when several triggers
            // name it.
            var jackpotIds = response.FeaturesTrigger
                .Where((trigger) => trigger.TargetType == "PROGRESSIVE_FEATURE")
                .Select(p => p.TargetId)
                .Distinct();

            foreach (var jackpotId in jackpotIds)
            {
                // The delta bounds the coordinates tried. For example, a delta of 2 tries
                // coordinates 1 and 2, while 0 or less skips the loop. Progressive is read without
                // a null check.
                var jackpotWins = response.Progressive.GetProgressDelta(jackpotId);
                for (var jackpotsWon = 1; jackpotsWon <= jackpotWins; jackpotsWon++)
                {
                    var checkpoints = GetWinCheckpoints(response.FeaturesTrigger, jackpotsWon);
                    if (checkpoints.Any())
                        return true;
                }
            }

            return false;
        }

        private static bool CheckMachineJackpotFromOldCommonFeatureMessages(SpinResponseEx response)
        {
            // Callers must check FeaturesTrigger for null first, as
            // CheckMachineJackpotFromOldFeatureMessages does. User-targeted Progressive wins go to
            // the helper together with the full trigger array and the default converter. A match
            // needs a returned trigger of type PROGRESSIVE_FEATURE.
            return response.FeaturesTrigger
                .AsEnumerable()
                .ByTargetType("USER")
                .ByWinType(FeaturesType.Progressive)
                .GetFeatureTriggerWhereWinTypeIsTriggerTypeOld(response.FeaturesTrigger, FeatureTypeConverter.DefaultFeatureTypeConverter)
                .Any((trigger) => trigger.TriggerType == "PROGRESSIVE_FEATURE");
        }

        /// <summary>
        /// Same chain as the common check, but it starts from MultiPaySymbols wins and carries the
        /// same null precondition.
        /// </summary>
        private static bool CheckMachineJackpotFromOldFancyCats370FeatureMessages(SpinResponseEx response)
        {
            return response.FeaturesTrigger
                .AsEnumerable()
                .ByTargetType("USER")
                .ByWinType(FeaturesType.MultiPaySymbols)
                .GetFeatureTriggerWhereWinTypeIsTriggerTypeOld(response.FeaturesTrigger, FeatureTypeConverter.DefaultFeatureTypeConverter)
                .Any((trigger) => trigger.TriggerType == "PROGRESSIVE_FEATURE");
        }

        /// <summary>
        /// Gathers the ids of checkpoints at the given coordinate from user-targeted
        /// PROGRESSIVE_FEATURE triggers. It then returns the CHECKPOINT triggers with those ids.
        /// With no ids it returns an empty sequence without scanning for CHECKPOINT triggers.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<NreFeaturesTrigger> GetWinCheckpoints(
            NreFeaturesTrigger[] features, int coordinate)
        {
            System.Collections.Generic.IEnumerable<NreFeaturesTrigger> checkpoints = Array<NreFeaturesTrigger>.Empty;
            var wonCheckpoints = features
                .Where((trigger) => trigger.TriggerType == "PROGRESSIVE_FEATURE")
                .ByTargetType("USER")
                .GetCheckpointValues()
                .Where((ch) => ch.coordinate == coordinate)
                .Select((ch) => ch.id).ToArray();
            if (wonCheckpoints.Any())
                checkpoints = features
                    .ByTriggerType("CHECKPOINT")
                    .ByTriggerIds(wonCheckpoints);
            return checkpoints;
        }
    }
}
