/*
 * Intro steps in order; None is an alias of Unknown, so both are zero, the default.
 */
namespace BRITEVEX.ClansMascot.Character.Tutorial.Model
{
    public enum MascotIntroTutorialStep
    {
        Unknown,
        /// <summary>No step stored, as Unknown.</summary>
        None = Unknown,
        IntroOne,
        IntroTwo,
        IntroThree,
        Bye
    }
}
