/*
 * Internal; supplies a base URL string for images and an int CacheId.
 */
namespace BRITEVEX.SlotoCards.Tutorial.Tutorial.Content.Loading.Utils
{
    interface ITutorialSettings
    {
        string ImagesUrlBase { get; }
        int CacheId { get; }
    }
}
