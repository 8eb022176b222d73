/*
 * Allows the video only on the first intro run. IsIntro with Iteration 0 gives true, while
 * Iteration 1 or IsIntro false gives false.
 */
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.API;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Interactor
{
    public class TutorialContentInteractor : ITutorialContentInteractor
    {
        public bool IsVideoAvailableToBeShown(IGalleryTutorialContext context)
        {
            return context.IsIntro
                   && context.Iteration == 0;
        }
    }
}
