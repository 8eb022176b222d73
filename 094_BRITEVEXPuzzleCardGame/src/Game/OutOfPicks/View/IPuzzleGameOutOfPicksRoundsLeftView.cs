/*
 * View for a rounds-left display: it takes the text as a string and toggles whether the display is
 * active.
 */
namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.View
{
    public interface IPuzzleGameOutOfPicksRoundsLeftView
    {
        void SetRoundsLeft(string roundLeft);
        void SetRoundsLeftActive(bool isActive);
    }
}
