// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Common.Storage.IShinyAlbumCompletedStorage is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Common.Storage
{
    public partial interface IShinyAlbumCompletedStorage
    {
    }
}
