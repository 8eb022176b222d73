/*
 * Reward screen content: coins, benefits, or both together.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Completion.View
{
    public enum PuzzleGameRewardViewState
    {
        Coins,
        Benefits,
        CoinsAndBenefits
    }
}
