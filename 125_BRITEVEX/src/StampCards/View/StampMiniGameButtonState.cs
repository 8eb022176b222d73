/*
 * Button states; FillToPlay is 0, so it is the default.
 */
namespace BRITEVEX.StampCards.View
{
    public enum StampMiniGameButtonState
    {
        FillToPlay,
        HalfWayThere,
        LastStamp,
        PressToPlay
    }
}
