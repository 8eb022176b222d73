/*
 * Loads the data used to describe a completed set. The set's state comes from an album loaded
 * through the external album loader, and shiny data comes from the shiny info provider.
 */
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Command;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Provider;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Common
{
    internal class SetCompletedAlbumInfoLoader : ISetCompletedAlbumInfoLoader
    {
        private readonly IExternalAlbumLoader _albumLoader;
        private readonly IShinyInfoProvider _shinyInfoProvider;

        public SetCompletedAlbumInfoLoader(IExternalAlbumLoader albumLoader, IShinyInfoProvider shinyInfoProvider)
        {
            _albumLoader = albumLoader;
            _shinyInfoProvider = shinyInfoProvider;
        }

        public async Task<SetState> LoadSetState(int setId, int albumId, int iteration)
        {
            // The album is loaded for the requested iteration without its album run model.
            var album = await _albumLoader.LoadAlbum(albumId, iteration, isAlbumRunModelRequired: false);
            // Returns null both when the album does not load and when no set has the requested
            // config id, so callers cannot tell these cases apart.
            if (album == null)
            {
                return null;
            }
            return album.Sets.FirstOrDefault(p => p.Config.Id == setId);
        }

        public Task<ShinyInfo> LoadShinyInfo()
        {
            return _shinyInfoProvider.GetShinyInfo();
        }
    }
}
