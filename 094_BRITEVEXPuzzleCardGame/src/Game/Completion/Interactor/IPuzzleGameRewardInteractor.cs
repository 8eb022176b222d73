/*
 * Reports the coins reward, the benefit rewards and a flag for whether each is present.
 * GetBenefitCount gives the count for one reward type.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Completion.Interactor
{
    using System.Collections.Generic;
    using Common.Model;

    public interface IPuzzleGameRewardInteractor
    {
        double RewardCoins { get; }

        IEnumerable<PuzzleGameReward> RewardBenefits { get; }

        bool HasBenefits { get; }

        bool HasCoins { get; }

        int GetBenefitCount(PuzzleGameRewardType type);
    }
}
