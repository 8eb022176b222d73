/*
 * Decides whether a progressive finished on this spin from three response sources, falling back to
 * a flag in SpinActivityDto. The sources are progressive-targeted ProgressiveFinished triggers,
 * checkpoint triggers of the five listed tiers, and active progressive states that either hold a
 * listed checkpoint tier or have reached their size.
 */
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.SpinActivityNotification.CustomEventsHandling;
using BRITEVEX.Machines.Slots.Components.SpinActivityNotification.NotificationPredicates.Contract;

namespace BRITEVEX.Machines.Slots.Components.SpinActivityNotification.NotificationPredicates
{
    public class IsProgressiveFinishedPredicate : ISpinActivityEvaluatorPredicate
    {
        /// <summary>
        /// Typed tiers, matched against win types resolved from progressive trigger messages.
        /// </summary>
        private static readonly FeaturesType[] CheckpointTypes =
        {
            FeaturesType.CheckpointMinor,
            FeaturesType.CheckpointMajor,
            FeaturesType.CheckpointMegamajorNew,
            FeaturesType.CheckpointGrand,
            FeaturesType.CheckpointPlatinum,
        };

        /// <summary>
        /// String names of the same tiers, matched against checkpoint win types inside progressive
        /// states.
        /// </summary>
        private static readonly string[] OldCheckpointWinTypes =
            new[]
            {
                ProgressiveWinTypeNames.CheckpointMinor,
                ProgressiveWinTypeNames.CheckpointMajor,
                ProgressiveWinTypeNames.CheckpointMegaMajor,
                ProgressiveWinTypeNames.CheckpointGrand,
                ProgressiveWinTypeNames.CheckpointPlatinum
            };

        public bool Evaluate(SpinResponseEx currentResponse, SpinActivityDto spinActivityDto)
        {
            // The DTO flag is checked last, so it is read only when no response check matches. It
            // lets a bus event mark the spin when the response has no message for it.
            return
                CheckProgressiveFinishedFromFeatureMessages(currentResponse) ||
                CheckProgressiveWonCheckpointFromFeatureMessages(currentResponse) ||
                CheckProgressiveFinishedFromProgressiveStates(currentResponse) ||
                spinActivityDto.IsProgressiveFinished
                ;
        }

        private static bool CheckProgressiveFinishedFromFeatureMessages(SpinResponseEx currentResponse)
        {
            if (currentResponse.FeaturesTrigger == null)
                return false;

            return currentResponse.FeaturesTrigger
                .Where((trigger) => trigger.TargetType == "PROGRESSIVE_FEATURE")
                .ByWinType(FeaturesType.ProgressiveFinished)
                .Any();
        }

        private static bool CheckProgressiveWonCheckpointFromFeatureMessages(SpinResponseEx currentResponse)
        {
            if (currentResponse.FeaturesTrigger == null)
                return false;
            
            // Keeps user-targeted Progressive wins from PROGRESSIVE_FEATURE triggers and lets the
            // helper resolve them against the full trigger array. ToArray lets each tier check
            // scan one fixed result.
            var checkpointsMessages = currentResponse.FeaturesTrigger
                .Where((trigger) => trigger.TriggerType == "PROGRESSIVE_FEATURE")
                .ByTargetType("USER")
                .ByWinType(FeaturesType.Progressive)
                .GetFeatureTriggerWhereWinTypeIsTriggerType(currentResponse.FeaturesTrigger)
                .ToArray();

            return CheckpointTypes.Any(
                (c) => checkpointsMessages.ByWinType(c).Any());
        }

        private static bool CheckProgressiveFinishedFromProgressiveStates(SpinResponseEx currentResponse)
        {
            if (currentResponse.ProgressiveStates == null)
                return false;
            
            // && binds before ||. A state counts when it has a checkpoint of a listed tier, or
            // when currentProgress equals progressiveSize, e.g. 100 of 100. Inactive states are
            // never considered.
            return currentResponse.ProgressiveStates.Where(s => s.isActive).Any((s) =>
                s.checkpoints != null && s.checkpoints.Any((c) => OldCheckpointWinTypes.Contains(c.winType)) ||
                s.currentProgress == s.progressiveSize);
        }
    }
}
