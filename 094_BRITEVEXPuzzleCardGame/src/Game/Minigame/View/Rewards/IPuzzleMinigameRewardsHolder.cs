/*
 * Declares a holder that receives an array of PuzzleGameReward values in one call.
 */
using BRITEVEX.PuzzleCardGame.Game.Common.Model;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.View.Rewards
{
    public interface IPuzzleMinigameRewardsHolder
    {
        void SetRewards(PuzzleGameReward[] rewards);
    }
}
