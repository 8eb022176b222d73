/*
 * Bubble view that takes the URL of its image as a string.
 */
namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.View
{
    public interface IExtraInfoBubbleView
    {
        void SetBubbleImageUrl(string url);
    }
}
