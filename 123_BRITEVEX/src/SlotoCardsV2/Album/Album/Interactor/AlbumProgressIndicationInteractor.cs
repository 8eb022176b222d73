/*
 * Reports the total and collected card counts for the regular album.
 */
using System.Linq;
using BRITEVEX.SlotoCardsV2.Album.Album.Storage;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Interactor
{
  public class AlbumProgressIndicationInteractor : IAlbumProgressIndicationInteractor
  {
    private readonly ICollectionAlbumStorage _collectionAlbumStorage;

    public AlbumProgressIndicationInteractor(ICollectionAlbumStorage collectionAlbumStorage)
    {
      _collectionAlbumStorage = collectionAlbumStorage;
    }

    public int CardsCount => _collectionAlbumStorage.RegularAlbumStorage.State.Value.Cards.Count();
    /// <summary>
    /// Collected is the total minus the sum of every set's AvailableCount. For example, 90 cards
    /// with sets showing 5, 3 and 0 available gives 82.
    /// </summary>
    public int CardsCollectedCount => CardsCount - _collectionAlbumStorage.RegularAlbumStorage.State.Value.Sets.Sum(s => s.AvailableCount);
  }
}
