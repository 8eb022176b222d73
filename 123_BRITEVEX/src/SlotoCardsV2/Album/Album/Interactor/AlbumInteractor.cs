/*
 * Prepares the storages an open album reads from, and closes the album when a new album card
 * arrives. Initialize subscribes to the OnCardReceived bus event. It then builds a regular album
 * storage from the stored state, and a shiny one too when the shiny info maps this album. A
 * qualifying card raises CloseAlbum at once, unless the regular storage is locked for force
 * closing; in that case the close waits until the lock clears. Dispose drops the bus subscription
 * and any pending delayed-close handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Serializable;
using Monosyne;
using BRITEVEX.SlotoCardsV2.Album.Album.Storage;
using BRITEVEX.SlotoCardsV2.Album.Archive.Provider;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Provider;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;
using BRITEVEX.SlotoCardsV2.Contracts;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Interactor
{
  public class AlbumInteractor : IAlbumInteractor, IDisposable
  {
    public event Action CloseAlbum;
    private readonly IAlbumsStorage _albumsStorage;
    private readonly ICollectionInfo _collectionInfo;
    private readonly IArchivedAlbumsProvider _archivedAlbumsProvider;
    private readonly IEventBusService _eventBusService;
    /// <summary>
    /// Holds the event bus subscriptions so UnSubscribe can dispose them together.
    /// </summary>
    private readonly List<IDisposable> _disposables;
    private readonly ICollectionAlbumStorageMutable _collectionAlbumStorage;
    private readonly IShinyInfoProvider _shinyInfoProvider;
    private readonly IAlbumStorageFactory _albumStorageFactory;

    public AlbumInteractor(
      IAlbumsStorage albumsStorage,
      ICollectionInfo collectionInfo,
      IEventBusService eventBusService,
      IArchivedAlbumsProvider archivedAlbumsProvider,
      ICollectionAlbumStorageMutable collectionAlbumStorage,
      IShinyInfoProvider shinyInfoProvider,
      IAlbumStorageFactory albumStorageFactory)
    {
      _albumsStorage = albumsStorage;
      _collectionInfo = collectionInfo;
      _archivedAlbumsProvider = archivedAlbumsProvider;
      _eventBusService = eventBusService;
      _disposables = new List<IDisposable>();
      _collectionAlbumStorage = collectionAlbumStorage;
      _shinyInfoProvider = shinyInfoProvider;
      _albumStorageFactory = albumStorageFactory;
    }

    public int AlbumId => _collectionInfo.AlbumId;
    public int Iteration => _collectionInfo.IterationId;

    public async Task<Unit> Initialize()
    {
      Subscribe();
      await SetupAlbumStorages(AlbumId);
      return Unit.Nothing;
    }

    private async Task<Unit> SetupAlbumStorages(int albumId)
    {
      // Each storage comes fresh from the factory and is loaded with the state for its album and
      // the current iteration.
      var albumStorage = _albumStorageFactory.Create();
      var regularAlbumState = _albumsStorage.GetAlbumState(albumId, _collectionInfo.IterationId);
      albumStorage.SetState(regularAlbumState);
      _collectionAlbumStorage.SetRegularAlbumStorage(albumStorage);

      var shinyInfo = await _shinyInfoProvider.GetShinyInfo();

      // Without shiny info, or without a shiny entry for this album, no shiny storage is set here.
      // AlbumSetsInteractor treats a null ShinyAlbumStorage as a disabled shiny album.
      if (shinyInfo != null && shinyInfo.AlbumsInfo.TryGetByRegularId(albumId, out var albumInfo))
      {
        var shinyAlbumId = albumInfo.ShinyAlbumId;
        var shinyAlbumState = _albumsStorage.GetAlbumState(shinyAlbumId, _collectionInfo.IterationId);
        var shinyAlbumStorage = _albumStorageFactory.Create();
        shinyAlbumStorage.SetState(shinyAlbumState);
        _collectionAlbumStorage.SetShinyAlbumStorage(shinyAlbumStorage);
      }

      return Unit.Nothing;
    }

    public Task<bool> IsArchived(int interactorAlbumId, CancellationToken cancellationToken)
    {
      return _archivedAlbumsProvider.IsAlbumArchived(interactorAlbumId, cancellationToken);
    }

    private void Subscribe()
    {
      // The subscription token goes into _disposables, and the handler receives the payload
      // already deserialized as CardReceiveInfoSubscribeData.
      var disposable = _eventBusService.SubscribeDeserializableData<CardReceiveInfoSubscribeData>(
        "BRITEVEX.SlotoCardsV2",
        "OnCardReceived",
        CardReceivedInfo);

      _disposables.Add(disposable);
    }

    private void CardReceivedInfo(CardReceiveInfoSubscribeData data)
    {
      // A card qualifies only when it is flagged new and its type text equals the name of the
      // Album enum member. A new card of another type, or an Album card with IsNew false, leaves
      // the album open.
      if (data.AffectedCards.Any(x => x.IsNew && x.CardType == SlotoCardType.Album.ToString()))
      {
        if (!_collectionAlbumStorage.RegularAlbumStorage.IsAlbumLockedForForceClosing.Value)
        {
          CloseAlbum?.Invoke();
          return;
        }

        // Several qualifying events while locked keep a single handler attached, so the first unlock
        // raises CloseAlbum once.
        _collectionAlbumStorage.RegularAlbumStorage.IsAlbumLockedForForceClosing.ValueChanged -= CloseAlbumDelayed;
        _collectionAlbumStorage.RegularAlbumStorage.IsAlbumLockedForForceClosing.ValueChanged += CloseAlbumDelayed;
      }
    }

    /// <summary>
    /// Runs on each change of the lock flag. A change to true is ignored, and the first change to
    /// false detaches this handler before raising CloseAlbum, so the close fires once.
    /// </summary>
    private void CloseAlbumDelayed(bool locked)
    {
      if (!locked)
      {
        _collectionAlbumStorage.RegularAlbumStorage.IsAlbumLockedForForceClosing.ValueChanged -= CloseAlbumDelayed;
        CloseAlbum?.Invoke();
      }
    }

    private void UnSubscribe()
    {
      foreach (var disposable in _disposables)
      {
        disposable.Dispose();
      }

      _disposables.Clear();
      // Also detaches any delayed close still waiting on the lock, so an unlock after disposal
      // raises nothing.
      _collectionAlbumStorage.RegularAlbumStorage.IsAlbumLockedForForceClosing.ValueChanged -= CloseAlbumDelayed;
    }

    public void Dispose()
    {
      UnSubscribe();
    }
  }
}
