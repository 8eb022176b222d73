/*
 * Supplies the album menu with the current album id and iteration, whether to show the cover, and
 * the cover URL for that album and iteration. It also returns the count of items reported by the
 * new-cards state command.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.History.Command;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using BRITEVEX.SlotoCardsV2.API.Gallery;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Interactor
{
  internal class AlbumMenuInteractor : IAlbumMenuInteractor
  {
    private readonly IGetNewCardsStateCommand _getNewCardsStateCommand;
    private readonly ICollectionInfo _collectionInfo;
    private readonly IGalleryContext _galleryContext;
    private readonly IAlbumDynamicAssetsProvider _assetsProvider;

    public AlbumMenuInteractor
    (
      IGetNewCardsStateCommand getNewCardsStateCommand,
      ICollectionInfo collectionInfo,
      IGalleryContext galleryContext,
      IAlbumDynamicAssetsProvider assetsProvider)
    {
      _getNewCardsStateCommand = getNewCardsStateCommand;
      _collectionInfo = collectionInfo;
      _galleryContext = galleryContext;
      _assetsProvider = assetsProvider;
    }
    public int CurrentAlbumId => _collectionInfo.AlbumId;
    public int CurrentAlbumIteration => _collectionInfo.IterationId;

    /// <summary>
    /// True only when the gallery was opened through the old gallery's back button; every other
    /// source hides the cover.
    /// </summary>
    public bool ShouldShowAlbumCover { 
      get { 
        return _galleryContext.Source == GalleryOpenSource.OldGalleryBackButton; 
      } 
    }

    public Task<string> GetAlbumCoverUrl()
    {
      return _assetsProvider.GetAlbumCoverUrl(_collectionInfo.AlbumId, _collectionInfo.IterationId, false);
    }

    public async Task<int> GetHistoryCount()
    {
      // Each call runs the command again and returns its ItemsCount.
      var state = await _getNewCardsStateCommand.Execute();
      return state.ItemsCount;
    }
  }
}
