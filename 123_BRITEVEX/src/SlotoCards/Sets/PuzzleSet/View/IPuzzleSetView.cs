/*
 * Declares a single switch for setting the puzzle set view active or inactive.
 */
namespace BRITEVEX.SlotoCards.Sets.PuzzleSet.View
{
    public interface IPuzzleSetView
    {
        void SetActive(bool active);
    }
}
