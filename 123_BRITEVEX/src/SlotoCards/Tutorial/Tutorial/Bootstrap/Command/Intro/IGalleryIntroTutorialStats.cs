/*
 * Exposes one read-write bool, IntroShown.
 */
namespace BRITEVEX.SlotoCards.Tutorial.Tutorial.Bootstrap.Command.Intro
{
    public interface IGalleryIntroTutorialStats
    {
        bool IntroShown { get; set; }
    }
}
