/*
 * Tap game presenter states; Intro has value zero, Suspended four.
 */
namespace BRITEVEX.SilverLion.Presenter
{
    public enum SilverLionTapGameState
    {
        Intro,
        HitToStart,
        InGame,
        RoundFinished,
        Suspended
    }
}
