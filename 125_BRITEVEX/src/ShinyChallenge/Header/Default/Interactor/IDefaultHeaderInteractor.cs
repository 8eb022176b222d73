/*
 * Default header logic: a completion flag, the required cards amount, and the rewards array to
 * display.
 */
using JetBrains.Annotations;
using BRITEVEX.ShinyChallenge.Common.Model;

namespace BRITEVEX.ShinyChallenge.Header.Default.Interactor
{
    [UsedImplicitly]
    internal interface IDefaultHeaderInteractor
    {
        bool Completed { get; }
        int GetRequiredCardsAmount();
        ShinyChallengeReward[] GetRewards();
    }
}
