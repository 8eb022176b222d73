/*
 * Answers the album header's queries about the current album: its id, title logo URL, completion,
 * coin rewards and shiny status. Most queries take the album id from the albums storage's
 * collection info. The base coin reward and the logo instead read the regular album state held in
 * the collection album storage. Shiny queries first map the regular album id to its shiny
 * counterpart through the shiny info provider, and they fall back to zero or false when no mapping
 * exists.
 */
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Album.Storage;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Provider;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Interactor
{
  public class AlbumHeaderInteractor : IAlbumHeaderInteractor
  {
    private readonly IAlbumsStorage _albumsStorage;
    private readonly IAlbumRewardProvider _albumRewardProvider;
    private readonly ICollectionAlbumStorage _collectionAlbumStorage;
    private readonly IAlbumUrlResolver _urlResolver;
    private readonly IShinyInfoProvider _shinyInfoProvider;
    private readonly IShinableAlbumFlagProvider _shinableAlbumFlagProvider;

    public AlbumHeaderInteractor
    (
      ICollectionAlbumStorage collectionAlbumStorage,
      IAlbumUrlResolver urlResolver,
      IAlbumsStorage albumsStorage,
      IAlbumRewardProvider albumRewardProvider,
      IShinyInfoProvider shinyInfoProvider,
      IShinableAlbumFlagProvider shinableAlbumFlagProvider
    )
    {
      _collectionAlbumStorage = collectionAlbumStorage;
      _urlResolver = urlResolver;
      _albumsStorage = albumsStorage;
      _albumRewardProvider = albumRewardProvider;
      _shinyInfoProvider = shinyInfoProvider;
      _shinableAlbumFlagProvider = shinableAlbumFlagProvider;
    }

    public int AlbumId => _albumsStorage.CollectionInfo.AlbumId;
    public string LogoUrl => _urlResolver
      .GetImageUrlWithMobileUrlPostfix(_collectionAlbumStorage.RegularAlbumStorage.State.Value.Config.TitleLogoUrl);

    public bool IsAlbumCompleted()
    {
      var albumId = _albumsStorage.CollectionInfo.AlbumId;
      var iterationId = _albumsStorage.CollectionInfo.IterationId;
      var albumState = _albumsStorage.GetAlbumState(albumId, iterationId);
      // The album counts as complete when every card has a count above zero. Card counts of 2, 1
      // and 0 give false, and an album with no cards gives true.
      return albumState.Cards.All(c => c.Count > 0);
    }

    public double GetAlbumCoinsReward()
    {
      var albumId = _collectionAlbumStorage.RegularAlbumStorage.State.Value.Id;
      return _albumRewardProvider.GetAlbumCoinsReward(albumId);
    }

    public async Task<double> GetShinableAlbumReward()
    {
      var currentAlbumId = _albumsStorage.CollectionInfo.AlbumId;
      // A null shiny info, or a regular id with no shiny entry, both give a reward of 0.0.
      var shinyInfo = await _shinyInfoProvider.GetShinyInfo();

      if (shinyInfo != null && shinyInfo.AlbumsInfo.TryGetByRegularId(currentAlbumId, out var albumInfo))
      {
        return _albumRewardProvider.GetAlbumCoinsReward(albumInfo.ShinyAlbumId);
      }

      return 0.0;
    }

    public bool IsShinable()
    {
      var albumId = _albumsStorage.CollectionInfo.AlbumId;
      // Shinable availability is looked up by the regular album id, not by a shiny one.
      return _shinableAlbumFlagProvider.IsShinableAvailableByRegularAlbumId(albumId);
    }

    public async Task<bool> IsShinableAlbumCompleted()
    {
      var currentAlbumId = _albumsStorage.CollectionInfo.AlbumId;
      var shinyInfo = await _shinyInfoProvider.GetShinyInfo();

      if (shinyInfo != null && shinyInfo.AlbumsInfo.TryGetByRegularId(currentAlbumId, out var albumInfo))
      {
        var shinyAlbumId = albumInfo.ShinyAlbumId;
        var iterationId = _albumsStorage.CollectionInfo.IterationId;
        // The shiny album's state is looked up under the regular collection's iteration id.
        var albumState = _albumsStorage.GetAlbumState(shinyAlbumId, iterationId);
        return albumState.Cards.All(c => c.Count > 0);
      }

      return false;
    }
  }
}
