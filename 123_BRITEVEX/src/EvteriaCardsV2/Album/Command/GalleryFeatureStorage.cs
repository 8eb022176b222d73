/*
 * Keeps the gallery PresentationRoot last opened by OpenGalleryCommand, or null.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.Command
{
    public class GalleryFeatureStorage : IGalleryFeatureStorage
    {
        public PresentationRoot Feature { get; set; }
    }
}
