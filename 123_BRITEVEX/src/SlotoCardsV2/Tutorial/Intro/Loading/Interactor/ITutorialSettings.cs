/*
 * Settings for tutorial images: a base URL and an integer cache id.
 */
namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Loading.Interactor
{
    internal interface ITutorialSettings
    {
        string ImagesUrlBase { get; }

        int CacheId { get; }
    }
}
