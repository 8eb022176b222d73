/*
 * Stats holding a flag, which can be read and written, for whether the intro was shown.
 */
namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Root.Interactor
{
    public interface IGalleryIntroTutorialStats
    {
        bool IntroShown { get; set; }
    }
}
