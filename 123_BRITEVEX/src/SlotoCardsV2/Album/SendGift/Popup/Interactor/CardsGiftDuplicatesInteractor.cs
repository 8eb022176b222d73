/*
 * Builds the list of tradable duplicate cards a player can gift. It asks the tradables service
 * which albums hold tradables and loads each supported album at iteration -1. It then loads every
 * earlier iteration of those albums. The cards from all loaded states are merged per card id into
 * one summed copy count. Cards that end up with more than one spare copy and are marked tradable
 * are returned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Model;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Service;
using BRITEVEX.SlotoCardsV2.Album.Common.Command;
using BRITEVEX.SlotoCardsV2.API.Model;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Interactor
{
    internal class CardsGiftDuplicatesInteractor : ICardsGiftDuplicatesInteractor
    {
        private readonly ICardsTradableService _service;
        private readonly ILoadAlbumCommand _loadAlbumCommand;

        public CardsGiftDuplicatesInteractor(ICardsTradableService service, ILoadAlbumCommand loadAlbumCommand)
        {
            _service = service;
            _loadAlbumCommand = loadAlbumCommand;
        }

        public async Task<CardsTradableInfo> GetTradableCards(CancellationToken token = default)
        {
            var tradablesData = await _service.GetTradablesData();

            var albumsWithTradables = tradablesData.albumsWithTradables;

            // Albums below the minimum supported id are dropped before any load; all loads start
            // together and are awaited as a group.
            var originalAlbumsTask = albumsWithTradables.Where(a => a >= SlotoCardsV2Settings.MinimumSupportedAlbum)
                                                        .Select(a => _loadAlbumCommand.Execute(albumId: a, iteration: -1, shouldTriggerPostTasks: false))
                                                        .ToList();

            var originalAlbums = await Task.WhenAll(originalAlbumsTask);

            // Sorting by descending id puts the newest albums' cards first, so each merged card
            // takes its config and flags from the newest album's copy.
            var albums = originalAlbums.OrderByDescending(a => a.Id).ToList();
            var albumsCount = albums.Count;

            var historyTasks = new List<Task<AlbumState>>();

            for (var i = 0; i < albumsCount; i++)
            {
                var album = albums[i];

                // Every past iteration is loaded down to 0; for example, an album whose Iteration
                // is 3 adds loads for iterations 2, 1 and 0.
                for (var j = album.Iteration - 1; j >= 0; j--)
                    historyTasks.Add(_loadAlbumCommand.Execute(albumId: album.Id, iteration: j, shouldTriggerPostTasks: false));
            }

            var allAlbums = await Task.WhenAll(historyTasks);

            var allCards = albums.SelectMany(a => a.Cards).ToList();
            var otherCards = allAlbums.SelectMany(a => a.Cards);

            allCards.AddRange(otherCards);

            var duplicatesGroup = allCards.GroupBy(c => c.Id)
                                          .Select(cg =>
                                          {
                                              var first = cg.FirstOrDefault();

                                              if (first == null)
                                                  return null;

                                              // Each state that owns the card keeps one copy, and
                                              // the extras plus one remain; for example, counts 3,
                                              // 1 and 0 give 4 - 2 + 1 = 3.
                                              var card = new CardState(config: first.Config, count: cg.Sum(s => s.Count) - cg.Count(c => c.Count > 0) + 1,
                                                  isNew: first.IsNew, shinyVersionInfo: first.ShinyVersionInfo, externalCardType: first.ExternalCardType);
                                            return card;
                                          })
                                          .Where(c => c.Count > 1 && c.Config.IsTradable);

            return new CardsTradableInfo(duplicatesGroup.ToList());
        }
    }
}
