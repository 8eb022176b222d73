/*
 * Prepares data the completed-album factory relies on: album data for each completed key and the
 * shiny info.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Command;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Provider;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Loading.Common
{
    internal class AlbumCompletedInfoLoader : IAlbumCompletedInfoLoader
    {
        private readonly IExternalAlbumLoader _albumLoader;
        private readonly IShinyInfoProvider _shinyInfoProvider;
    
        public AlbumCompletedInfoLoader(IExternalAlbumLoader albumLoader, IShinyInfoProvider shinyInfoProvider)
        {
            _albumLoader = albumLoader;
            _shinyInfoProvider = shinyInfoProvider;
        }

        /// <summary>
        /// Null input does nothing. Albums load one at a time in key order, and cancellation is
        /// checked only after each load finishes. A started load is therefore awaited before the
        /// loop stops, and a cancelled run still returns normally, leaving the caller to test the
        /// token.
        /// </summary>
        public async Task<Unit> LoadAlbumsInfo(AlbumCompletedKeyInfo[] completedAlbums, CancellationToken stopToken)
        {
            if (completedAlbums == null)
            {
                return Unit.Nothing;
            }

            foreach (var completedAlbum in completedAlbums)
            {
                await _albumLoader.LoadAlbum(completedAlbum.AlbumId, completedAlbum.Iteration, false);
                if (stopToken.IsCancellationRequested)
                {
                    break;
                }
            }

            return Unit.Nothing;
        }

        /// <summary>
        /// Passes straight through to the shiny info provider; the interactor awaits it after the
        /// album loads.
        /// </summary>
        public Task<ShinyInfo> LoadShinyInfo()
        {
            return _shinyInfoProvider.GetShinyInfo();
        }
    }
}
