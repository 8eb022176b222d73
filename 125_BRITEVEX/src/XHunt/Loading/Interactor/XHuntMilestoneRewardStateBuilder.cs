/*
 * Maps a milestone's bonus, step threshold, type and pass ownership to its reward state.
 */
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.Loading.Interactor
{
    public static class XHuntMilestoneRewardStateBuilder
    {
        public static XHuntChaseMilestoneRewardState Build(UserBonus bonus, int milestoneStep, int currentStep,
                                                           XHuntChaseMilestoneType type, bool hasPass)
        {
            // A paid milestone without a pass is Locked whatever the steps. Once the step is
            // reached, a non-null bonus gives Reached and a null one gives Collected. With
            // milestoneStep 5, currentStep 5 and no bonus give Collected, while currentStep 4
            // gives Unreached.
            if (type == XHuntChaseMilestoneType.Paid && !hasPass)
            {
                return XHuntChaseMilestoneRewardState.Locked;
            }
            if (currentStep >= milestoneStep)
            {
                if (bonus != null)
                {
                    return XHuntChaseMilestoneRewardState.Reached;
                }
                return XHuntChaseMilestoneRewardState.Collected;
            }
            return XHuntChaseMilestoneRewardState.Unreached;
        }
    }
}
