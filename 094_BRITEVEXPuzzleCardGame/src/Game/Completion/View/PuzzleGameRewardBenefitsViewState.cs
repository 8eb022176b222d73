/*
 * Benefit layout cases: one benefit, two benefits, or more than two.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Completion.View
{
    public enum PuzzleGameRewardBenefitsViewState
    {
        OneBenefit,
        TwoBenefits,
        MultipleBenefits
    }
}
