/*
 * Milestone win logic: coins reward, prize URL, milestone points, acquiring the milestone, and
 * whether it is the last one.
 */
using JetBrains.Annotations;

namespace BRITEVEX.ShinyChallenge.Winning.Interactor
{
    [UsedImplicitly]
    internal interface IShinyChallengeMilestoneWinInteractor
    {
        double GetCoinsReward();
        string GetPrizeUrl();
        int GetMilestonePoints();
        void AcquireMilestone();
        bool IsLastMilestone();
    }
}
