/*
 * Declares a view element that is handed a single PuzzleGameReward through SetReward.
 */
using BRITEVEX.PuzzleCardGame.Game.Common.Model;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.View.Rewards
{
    public interface IPuzzleMinigameRewardHolder
    {
        void SetReward(PuzzleGameReward reward);
    }
}
