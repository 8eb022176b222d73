/*
 * Loads set configs for one album through the external album loader and keeps only the requested
 * set ids. An empty id list returns every set. When loading fails, the method logs an error and
 * returns null.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Command;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;
using XLog;
using System.Linq;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Loader
{
    public class SetsInfoLoader : ISetsInfoLoader
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("SetsInfoLoader");
        
        private readonly IExternalAlbumLoader _externalAlbumLoader;

        public SetsInfoLoader(IExternalAlbumLoader externalAlbumLoader)
        {
            _externalAlbumLoader = externalAlbumLoader;
        }

        public async Task<SetConfig[]> LoadSetConfigs(int albumId, int[] setsIds)
        {
            var albumState = await _externalAlbumLoader.LoadAlbum(albumId, -1, false);

            if (albumState == null) 
            {
                Log.Error("Sets cofig loading Failed.");
                return null;
            }

            var sets = albumState.Sets.Select(x => x.Config);

            // With no ids given, no filter is applied. Ids that match no set are simply absent
            // from the result.
            if (setsIds.Length > 0)
            {
                sets = sets.Where(x => setsIds.Contains(x.Id));
            }

            return sets.ToArray();
        }
    }
}
