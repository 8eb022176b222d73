/*
 * For every album id in the event args, loads that album through the external album loader,
 * passing the args' iteration and true, with the call wrapped in Catch, which is given an empty
 * handler and a null fallback. GetAffectedCards picks, album by album, the affected card ids each
 * loaded album holds. It then hands them, with Info.newCards, to the received card state builder.
 * LoadAlbumState runs the same loads only for their effect and returns Unit.Nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Common.Command;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.ReceivedCard.Builder;


namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Loader
{
  internal class AffectedCardsLoader : IAffectedCardsLoader
  {
    private readonly IExternalAlbumLoader _externalAlbumLoader;
    private readonly IReceivedCardStateBuilder _receivedCardStateBuilder;


    public AffectedCardsLoader(IExternalAlbumLoader externalAlbumLoader, IReceivedCardStateBuilder receivedCardStateBuilder)
    {
      _externalAlbumLoader = externalAlbumLoader;
      _receivedCardStateBuilder = receivedCardStateBuilder;
    }


    public async Task<IEnumerable<CardState>> GetAffectedCards(CardsReceivedEventArgs eventArgs)
    {
      var affectedCardIds = eventArgs.AffectedCardIds;
      var affectedAlbumIds = eventArgs.AlbumIds;

      var allAffectedCards = new List<CardState>();

      foreach (var albumId in affectedAlbumIds)
      {
        var albumState = await Observable.FromAsync(() => _externalAlbumLoader.LoadAlbum(albumId, eventArgs.Iteration, true)).Catch(e => { }, null);
        
        // A single album that comes back null ends the whole call with an empty result, including
        // cards already gathered from earlier albums.
        if (albumState == null)
        {
          return Enumerable.Empty<CardState>();
        }

        // Ids the album lacks are skipped, so ids 5 and 9 against an album holding only 9 yield
        // one card; an id found in two albums is added once per album.
        var affectedCards = affectedCardIds
          .Where(albumState.HasCard)
          .Select(albumState.GetCard)
          .ToArray();

        allAffectedCards.AddRange(affectedCards);
      }
      
      return _receivedCardStateBuilder.CreateReceivedCardStates(allAffectedCards, eventArgs.Info.newCards);
    }

    public async Task<Unit> LoadAlbumState(CardsReceivedEventArgs eventArgs)
    {
      var affectedAlbumIds = eventArgs.AlbumIds;

      foreach (var albumId in affectedAlbumIds)
      {
        // Albums are loaded one after another, each awaited before the next starts.
        await Observable.FromAsync(() => _externalAlbumLoader.LoadAlbum(albumId, eventArgs.Iteration, true)).Catch(e => { }, null);
      }

      return Unit.Nothing;
    }
  }
}
