/*
 * Builds a PresentationRoot for the gallery from an IGalleryContext, synchronously.
 */
using BRITEVEX.SlotoCardsV2.API.Gallery;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.Root.Bootstrap
{
    public interface IGalleryBuilder
    {
        PresentationRoot Build(IGalleryContext context);
    }
}
