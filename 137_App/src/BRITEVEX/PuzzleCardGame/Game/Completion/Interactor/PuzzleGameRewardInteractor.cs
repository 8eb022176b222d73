/*
 * Works out a round's reward from the completed picks in the minigame storage. Each property runs
 * its query again on every access, so it follows whatever the storage holds at that moment.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;
using BRITEVEX.PuzzleCardGame.Game.Minigame.Storage;

namespace BRITEVEX.PuzzleCardGame.Game.Completion.Interactor
{
    /// <summary>
    /// The reward of a round, from the prizes of the cards picked: the coins added up and the other prizes.
    /// </summary>
    public class PuzzleGameRewardInteractor : IPuzzleGameRewardInteractor
    {
        private readonly IPuzzleMinigameStorage _storage;

        public PuzzleGameRewardInteractor(IPuzzleMinigameStorage storage)
        {
            _storage = storage;
        }

        /// <summary>
        /// Sums only the coin prizes: picks paying 500 coins, 1500 coins and a package give 2000.
        /// </summary>
        public double RewardCoins => _storage.CompletedItems
            .Where(r => r.Reward.Type == PuzzleGameRewardType.Coins)
            .Sum(r => r.Reward.Value);

        /// <summary>
        /// Lists every other prize, dropping coin prizes and those of type None, so a pick with no
        /// prize adds nothing here.
        /// </summary>
        public IEnumerable<PuzzleGameReward> RewardBenefits => _storage.CompletedItems
            .Select(r => r.Reward)
            .Where(r => r.Type != PuzzleGameRewardType.Coins && r.Type != PuzzleGameRewardType.None);

        public bool HasBenefits => RewardBenefits.Any();

        public bool HasCoins => RewardCoins > 0;

        /// <summary>
        /// Counts within RewardBenefits: two picks paying the same benefit type give 2 for that
        /// type.
        /// </summary>
        public int GetBenefitCount(PuzzleGameRewardType type) => RewardBenefits.Count(r => r.Type == type);
    }
}
