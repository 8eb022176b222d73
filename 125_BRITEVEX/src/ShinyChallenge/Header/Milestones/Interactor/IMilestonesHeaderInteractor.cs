/*
 * Milestones header logic: the milestone models, current, maximum and remaining points, whether
 * the challenge is complete, and a prize image URL looked up by milestone index.
 */
using JetBrains.Annotations;
using BRITEVEX.ShinyChallenge.Common.Model;

namespace BRITEVEX.ShinyChallenge.Header.Milestones.Interactor
{
    [UsedImplicitly]
    internal interface IMilestonesHeaderInteractor
    {
        ShinyChallengeMilestoneModel[] GetMilestones();
        int GetCurrentPoints();
        int GetMaxPoints();
        int GetPointsLeft();
        bool GetChallengeComplete();
        string GetMilestonePrizeImageUrl(int milestoneIndex);
    }
}
