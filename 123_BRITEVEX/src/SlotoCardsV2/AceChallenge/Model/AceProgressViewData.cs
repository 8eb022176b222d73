/*
 * Carries everything the ace progress screen needs, from the interactor to AceChallengePresenter,
 * with values fixed in the constructor. The presenter animates the bar from PreviousProgress to
 * CurrentProgress out of TotalCards. It fills milestone indicators by comparing each reward's
 * Cards threshold with the count. ReachedNewMilestone decides whether spins are animated and coins
 * are granted. CompletionCount drives the recompletion badge.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Model
{
    public class AceProgressViewData
    {
        public AceProgressViewData(
            bool reachedNewMilestone,
            int currentProgress,
            int previousProgress,
            int totalCards,
            bool hasNewAceCards,
            IEnumerable<AceMilestoneRewardModel> rewardModels,
            IEnumerable<AceRarityModel> rarityModels,
            int completionCount)
        {
            ReachedNewMilestone = reachedNewMilestone;
            CurrentProgress = currentProgress;
            PreviousProgress = previousProgress;
            TotalCards = totalCards;
            HasNewAceCards = hasNewAceCards;
            RewardModels = rewardModels;
            RarityModels = rarityModels;
            CompletionCount = completionCount;
        }

        public readonly bool ReachedNewMilestone;
        public readonly int CurrentProgress;
        public readonly int PreviousProgress;
        public readonly int TotalCards;
        public readonly bool HasNewAceCards;
        public IEnumerable<AceMilestoneRewardModel> RewardModels;
        public IEnumerable<AceRarityModel> RarityModels;
        public readonly int CompletionCount;
    }
}
