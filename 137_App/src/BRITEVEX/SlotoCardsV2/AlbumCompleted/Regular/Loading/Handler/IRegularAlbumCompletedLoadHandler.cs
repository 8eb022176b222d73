using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Loading.Handler
{
    /// <summary>
    /// Takes a completed album it handles (true) for later showing; false leaves it to the next handler.
    /// </summary>
    internal interface IRegularAlbumCompletedLoadHandler
    {
        bool HandleCompletedAlbum(AlbumCompletedInfo completedAlbum);
    }
}
