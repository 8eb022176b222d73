/*
 * Event payload for a single step of chase progress, raised by XHuntProgressService once for each
 * step in a progress batch. It carries the chase id, end date, the step reached and the total, the
 * trigger and full batch size (DeltaSteps), whether this is the batch's last step, and two
 * milestone snapshots.
 */
using System;

namespace BRITEVEX.XHunt.Common.Model
{
    public class XHuntStepChangedModel
    {
        public readonly string ChaseId;
        public readonly XHuntChaseMilestoneState ReachedMilestone;
        public readonly XHuntChaseMilestoneState ClosestMilestoneWithReward;

        public readonly DateTime EndDate;
        public readonly int Steps;
        public readonly int TotalSteps;

        public readonly string TriggerId;
        public readonly int DeltaSteps;
        public readonly bool IsFinalStep;

        /// <summary>
        /// True only when the reached step equals some milestone's StepsRequired exactly, because
        /// the service leaves ReachedMilestone null in every other case.
        /// </summary>
        public bool HasReachedMilestone => ReachedMilestone != null;

        public XHuntStepChangedModel(string chaseId, DateTime endDate, int steps, int totalSteps, XHuntChaseMilestoneState reachedMilestone, XHuntChaseMilestoneState closestMilestoneWithReward, string triggerId, int deltaSteps, bool isFinalStep)
        {
            ChaseId = chaseId;
            EndDate = endDate;
            Steps = steps;
            TotalSteps = totalSteps;
            ReachedMilestone = reachedMilestone;
            ClosestMilestoneWithReward = closestMilestoneWithReward;
            TriggerId = triggerId;
            DeltaSteps = deltaSteps;
            IsFinalStep = isFinalStep;
        }
    }
}
