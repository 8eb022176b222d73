/*
 * Internal; builds a PresentationRoot from a gallery tutorial context, the same type
 * ITutorialInstanceStorage holds.
 */
using BRITEVEX.Viper;
using BRITEVEX.SlotoCards.Tutorial.API;

namespace BRITEVEX.SlotoCards.Tutorial.Tutorial.Bootstrap
{
    interface IGalleryTutorialBuilder
    {
        PresentationRoot Build(IGalleryTutorialContext context);
    }
}
