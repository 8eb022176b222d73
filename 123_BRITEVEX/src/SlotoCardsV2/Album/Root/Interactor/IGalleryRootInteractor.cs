/*
 * Gives the gallery root read access to the current collection info.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.Album.Root.Interactor
{
    public interface IGalleryRootInteractor
    {
        ICollectionInfo GetCollectionInfo();
    }
}
