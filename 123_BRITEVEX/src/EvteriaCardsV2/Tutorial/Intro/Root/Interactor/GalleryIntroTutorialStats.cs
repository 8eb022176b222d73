/*
 * Flag for whether the intro tutorial has been shown; it starts false and is set by the intro
 * interactor when the tutorial finishes.
 */
namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Root.Interactor
{
    public class GalleryIntroTutorialStats : IGalleryIntroTutorialStats
    {
        public bool IntroShown { get; set; }

        public GalleryIntroTutorialStats()
        {
            IntroShown = false;
        }
    }
}
