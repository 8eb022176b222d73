/*
 * Final win logic: the coins reward as a double, the wild-card count, and the reward types to
 * present.
 */
using JetBrains.Annotations;
using BRITEVEX.ShinyChallenge.Common.Model;

namespace BRITEVEX.ShinyChallenge.Winning.Interactor
{
    [UsedImplicitly]
    internal interface IShinyChallengeWinInteractor
    {
        double GetCoinsReward();
        int GetWildCardsCount();
        ShinyChallengeRewardType[] GetRewardTypes();
    }
}
