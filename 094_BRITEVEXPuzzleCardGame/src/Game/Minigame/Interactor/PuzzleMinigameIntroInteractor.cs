/*
 * Summarizes the reward combinations in stored data for the intro screen. It reports the coin
 * total of the top N coin rewards and up to five distinct non-coin reward types. Both read
 * `_storage.Data`, so data must already be stored.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor {
    using System;
    using System.Linq;
    using Common.Model;
    using Linq.Extras;
    using Storage;

    public class PuzzleMinigameIntroInteractor : IPuzzleMinigameIntroInteractor {
        private readonly IPuzzleMinigameStorage _storage;

        public PuzzleMinigameIntroInteractor(
            IPuzzleMinigameStorageMutable storage
        ) {
            _storage = storage;
        }

        /// <summary>
        /// With topCount 1 this is the largest single coin reward, or 0 when there are no coin
        /// rewards.
        /// </summary>
        public double MaxWinCoins => GetTopRewards(1);

        public PuzzleGameReward[] Rewards => GetRewards(5);

        /// <summary>
        /// Coin rewards of 100, 500 and 250 with topCount 2 sort to 500, 250, 100 and sum to 750.
        /// </summary>
        public double GetTopRewards(int topCount) {
            var coinCombinationsRewardValues = _storage.Data.Combinations
                .Where(c => c.Reward.Type == PuzzleGameRewardType.Coins)
                .Select(c => c.Reward)
                .OrderByDescending(r => r.Value)
                .ToArray();

            var count = Math.Min(coinCombinationsRewardValues.Length, topCount);

            return coinCombinationsRewardValues.Take(count).Sum(r => r.Value);
        }

        /// <summary>
        /// DistinctBy keeps the first reward of each type in combination order, so its value is the
        /// one shown for that type.
        /// </summary>
        public PuzzleGameReward[] GetRewards(int count) => _storage.Data.Combinations
            .Select(c => c.Reward)
            .Where(r => r.Type != PuzzleGameRewardType.Coins && r.Type != PuzzleGameRewardType.None)
            .DistinctBy(r => r.Type)
            .Take(count)
            .ToArray()
        ;
    }
}
