/*
 * Reports whether the regular win or the milestone win is available.
 */
namespace BRITEVEX.ShinyChallenge.Winning.Interactor
{
    internal interface IShinyChallengeWinRouterInteractor
    {
        bool IsWinAvailable();
        bool IsMilestoneWinAvailable();
    }
}
