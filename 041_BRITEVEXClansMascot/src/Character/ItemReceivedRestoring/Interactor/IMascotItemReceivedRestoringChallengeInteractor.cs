/*
 * Exposes a challenge id, the rewards that are ready to collect, and a check of whether a given
 * reward is the final one.
 */
using BRITEVEX.ClansChallenges.API.Public.Model;

namespace BRITEVEX.ClansMascot.Character.ItemReceivedRestoring.Interactor
{
    public interface IMascotItemReceivedRestoringChallengeInteractor
    {
        string GetChallengeId { get; }
        ChallengeRewardModel[] GetReadyToCollectRewardList();
        bool IsFinalReward(ChallengeRewardModel reward);
    }
}
