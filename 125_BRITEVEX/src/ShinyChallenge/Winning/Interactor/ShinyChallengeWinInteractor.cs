/*
 * Sums up the rewards in the stored challenge state: total coins, the wild card count, and the
 * distinct reward types present.
 */
using System;
using System.Linq;
using BRITEVEX.ShinyChallenge.Common.Model;
using BRITEVEX.ShinyChallenge.Common.Storage;

namespace BRITEVEX.ShinyChallenge.Winning.Interactor
{
    class ShinyChallengeWinInteractor : IShinyChallengeWinInteractor
    {
        private IShinyChallengeStateStorage _storage;

        public ShinyChallengeWinInteractor(IShinyChallengeStateStorage storage)
        {
            _storage = storage;
        }

        public double GetCoinsReward()
        {
            var coinsReward = _storage.ShinyChallengeState.Rewards
                .Where(x => x.RewardType == ShinyChallengeRewardType.Coins)
                .Sum(x => x.RewardValue);
            return coinsReward;
        }

        public int GetWildCardsCount()
        {
            // Wild card entries whose value is below 0.01 in absolute size count as one card each,
            // and the rest keep their value. For example, values 0 and 2 give 3. Only one reward
            // type is left after the filter, so grouping yields at most one group.
            var wildCardsReward = _storage.ShinyChallengeState.Rewards
                .Where(x => x.RewardType == ShinyChallengeRewardType.WildCard)
                .Select(p => new ShinyChallengeReward(p.RewardType, Math.Abs(p.RewardValue) >= 0.01 ? p.RewardValue : 1))
                .GroupBy(p => p.RewardType)
                .Select(p => new ShinyChallengeReward(p.Key, p.Sum(s => s.RewardValue)))
                .FirstOrDefault();

            if (wildCardsReward != null)
            {
                // The cast truncates, so a total of 2.7 gives 2.
                return (int)wildCardsReward.RewardValue;
            }

            return 0;
        }

        public ShinyChallengeRewardType[] GetRewardTypes()
        {
            // Distinct keeps the order in which each type first appears.
            return _storage.ShinyChallengeState.Rewards
                .Select(x => x.RewardType).Distinct()
                .ToArray();
        }
    }
}
