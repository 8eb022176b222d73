/*
 * Routes each built completed-album info to either the shiny or the regular load handler. The
 * shiny handler is asked first, and its boolean answer decides whether the regular handler also
 * sees the album.
 */
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Loading.Handler;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Loading.Handler;
using XLog;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Loading.Common
{
    internal class AlbumCompletedLoadHandlerFacade : IAlbumCompletedLoadHandlerFacade
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AlbumCompletedLoadHandlerFacade");
        private readonly IRegularAlbumCompletedLoadHandler _regularAlbumCompletedLoadHandler;
        private readonly IShinyAlbumCompletedLoadHandler _shinyAlbumCompletedLoadHandler;

        public AlbumCompletedLoadHandlerFacade(IRegularAlbumCompletedLoadHandler regularAlbumCompletedLoadHandler,
                                               IShinyAlbumCompletedLoadHandler shinyAlbumCompletedLoadHandler)
        {
            _regularAlbumCompletedLoadHandler = regularAlbumCompletedLoadHandler;
            _shinyAlbumCompletedLoadHandler = shinyAlbumCompletedLoadHandler;
        }
        
        /// <summary>
        /// The array itself must be non-null; the interactor passes it only when the factory was
        /// not cancelled. Null entries are logged as errors and skipped so the rest still get
        /// handled.
        /// </summary>
        public void HandleCompletedAlbums(AlbumCompletedInfo[] completedAlbums)
        {
            foreach (var completedAlbum in completedAlbums)
            {
                if (completedAlbum == null)
                {
                    Log.Error("Missing info about Completed Album.");
                    continue;
                }

                HandleCompletedAlbum(completedAlbum);
            }
        }

        private void HandleCompletedAlbum(AlbumCompletedInfo completedAlbum)
        {
            // A true result means the shiny handler took the album, so the regular handler is
            // skipped.
            if (_shinyAlbumCompletedLoadHandler.HandleCompletedAlbum(completedAlbum))
            {
                return;
            }

            _regularAlbumCompletedLoadHandler.HandleCompletedAlbum(completedAlbum);
        }
    }
}
