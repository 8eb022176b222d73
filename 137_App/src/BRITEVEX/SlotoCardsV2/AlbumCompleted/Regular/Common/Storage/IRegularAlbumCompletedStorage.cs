// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Common.Storage.IRegularAlbumCompletedStorage is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Common.Storage
{
    public partial interface IRegularAlbumCompletedStorage
    {
    }
}
