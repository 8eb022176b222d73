/*
 * Separator that can be shown or hidden; the reward view returns one per benefit index.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Benefits.View
{
    public interface IPuzzleGameBenefitSeparatorView
    {
        void SetActive(bool active);
    }
}
