// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.AlbumCompleted.AlbumCompletedCollect.Interactor.IRegularAlbumCompletedLoadHandler is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.AlbumCompletedCollect.Interactor
{
    public partial interface IRegularAlbumCompletedLoadHandler
    {
    }
}
