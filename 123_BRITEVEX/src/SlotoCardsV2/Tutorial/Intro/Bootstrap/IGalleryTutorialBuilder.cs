/*
 * Builds a Viper presentation root from a gallery tutorial context.
 */
using BRITEVEX.Viper;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.API;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Bootstrap
{
    internal interface IGalleryTutorialBuilder
    {
        PresentationRoot Build(IGalleryTutorialContext context);
    }
}
