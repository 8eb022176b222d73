/*
 * Gives access to the reward view that is currently in use.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Completion.View
{
    public interface IPuzzleGameRewardViewProvider
    {
        IPuzzleGameRewardView GetCurrentView();
    }
}
