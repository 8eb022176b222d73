/*
 * Regular-album storage for completed albums: the shared base storage, with no members added.
 */
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Common.Storage
{
    internal class RegularAlbumCompletedStorage : AlbumCompletedStorage, IRegularAlbumCompletedStorage
    {
    }
}
