/*
 * Supplies the default header's data from the current shiny challenge state in storage:
 * completion, the required card count and rewards merged by type.
 */
using System;
using System.Linq;
using BRITEVEX.ShinyChallenge.Common.Model;
using BRITEVEX.ShinyChallenge.Common.Storage;

namespace BRITEVEX.ShinyChallenge.Header.Default.Interactor
{
    internal class DefaultHeaderInteractor : IDefaultHeaderInteractor
    {
        private readonly IShinyChallengeStateStorage _stateStorage;

        public DefaultHeaderInteractor(IShinyChallengeStateStorage stateStorage)
        {
            _stateStorage = stateStorage;
        }

        /// <summary>
        /// True once the collected ids reach the requirement, e.g. 10 collected of 10 required
        /// gives true and 9 of 10 gives false.
        /// </summary>
        public bool Completed => _stateStorage.ShinyChallengeState.CollectedCardIds.Length >= _stateStorage.ShinyChallengeState.RequiredCardsAmount;

        public int GetRequiredCardsAmount() =>
            _stateStorage.ShinyChallengeState.RequiredCardsAmount;

        public ShinyChallengeReward[] GetRewards()
        {
            // A missing state or reward array yields an empty array, so callers can always iterate
            // the result.
            if (_stateStorage.ShinyChallengeState?.Rewards == null)
				return new ShinyChallengeReward[0];

			return NormalizeRewards(_stateStorage.ShinyChallengeState.Rewards);
        }

        /// <summary>
        /// Any value whose magnitude is below 0.01 counts as 1, then values are summed per type.
        /// For example, Coins 0, Coins 500 and WildCard 1 become Coins 501 and WildCard 1.
        /// </summary>
        private static ShinyChallengeReward[] NormalizeRewards(ShinyChallengeReward[] rewards)
        {
            return rewards
                .Select(p => new ShinyChallengeReward(p.RewardType, Math.Abs(p.RewardValue) >= 0.01 ? p.RewardValue : 1))
                .GroupBy(p => p.RewardType)
                .Select(p => new ShinyChallengeReward(p.Key, p.Sum(s => s.RewardValue)))
                .ToArray();
        }
    }
}
