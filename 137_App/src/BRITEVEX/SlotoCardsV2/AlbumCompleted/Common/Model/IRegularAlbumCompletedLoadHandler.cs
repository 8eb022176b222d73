// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model.IRegularAlbumCompletedLoadHandler is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model
{
    public partial interface IRegularAlbumCompletedLoadHandler
    {
    }
}
