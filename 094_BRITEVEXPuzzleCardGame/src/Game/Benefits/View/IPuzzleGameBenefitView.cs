/*
 * View for a single benefit. It can show or hide itself and its count, and it takes view data and
 * indication text.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Benefits.View
{
    public interface IPuzzleGameBenefitView
    {
        void SetActive(bool active);
        
        void SetData(PuzzleGameBenefitViewData viewData);

        void SetCountActive(bool active);

        void SetIndicationValue(string value);
    }
}
