/*
 * Decides synchronously, from the tutorial context, whether the tutorial video may be shown.
 */
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.API;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Interactor
{
    public interface ITutorialContentInteractor
    {
        bool IsVideoAvailableToBeShown(IGalleryTutorialContext context);
    }
}
