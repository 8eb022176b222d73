/*
 * Holds the gallery presentation root, which can be read and set.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.Command
{
    public interface IGalleryFeatureStorage
    {
        PresentationRoot Feature { get; set; }
    }
}
