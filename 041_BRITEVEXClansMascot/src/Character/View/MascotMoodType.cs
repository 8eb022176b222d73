/*
 * Nothing is the zero default; the other seven values match the seven mood methods of the
 * character view.
 */
namespace BRITEVEX.ClansMascot.Character.View
{
    public enum MascotMoodType
    {
        Nothing,
        IdleAnim,
        WinHandUpAnim,
        TwistingAnim,
        DanceAnim,
        WavingHandAnim,
        ShowTShirtAnim,
        BeatBreastAnim
    }
}
