/*
 * Lists albums that hold tradable cards. Without cards info it returns bare ids. With it, every
 * iteration of each album is loaded in parallel and cards are merged by id into spare counts.
 * Failures inside the work are logged and replaced by an empty array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Common.Command;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Service;
using BRITEVEX.SlotoCardsV2.API.Tradable;
using XLog;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Command
{
    internal class GetTradableInfoCommand : IGetTradableInfoCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("GetTradableInfoCommand");
        
        private readonly ICardsTradableService _service;
        private readonly ILoadAlbumCommand _loadAlbumCommand;

        public GetTradableInfoCommand(ICardsTradableService cardsTradableService, ILoadAlbumCommand loadAlbumCommand)
        {
            _service = cardsTradableService;
            _loadAlbumCommand = loadAlbumCommand;
        }

        public Task<TradableAlbumInfo[]> Execute(bool withCardsInfo)
        {
            // The Catch handler logs any exception from ExecuteInternal and supplies an empty
            // array as the fallback.
            return Observable.FromAsync(()=>ExecuteInternal(withCardsInfo))
                .Catch(e=>{ Log.Error($"Can't get tradable info. Exception: {e}"); }, Array.Empty<TradableAlbumInfo>());
        }
        
        private async Task<TradableAlbumInfo[]> ExecuteInternal(bool withCardsInfo)
        {
            var response = await _service.GetTradablesData();
            // A null service response gives an empty array, not null.
            if (response is null)
            {
                return new TradableAlbumInfo[] { };
            }
            
            if (withCardsInfo)
            {
                // Loads current states concurrently. LoadAlbumState turns failures into null, so
                // one bad album does not fault Task.WhenAll.
                var toLoadAlbumIds = response.albumsWithTradables.ToList()
                    .Select(LoadAlbumState)
                    .ToList();
                var preAlbums = await Task.WhenAll(toLoadAlbumIds);
                var validAlbums = preAlbums
                    .Where(a => a is not null)
                    .OrderByDescending(a => a.Id)
                    .ToList();

                var totalCount = validAlbums.Count;
                var toLoadAlbumsTask = new List<Task<AlbumState>>();
                for (var i = 0; i < totalCount; i++)
                {
                    var album = validAlbums[i];
                    
                    // Adds loads for every earlier iteration: Iteration 3 adds 2, 1 and 0, and
                    // Iteration 0 adds none. These loads are unwrapped, so a throw reaches the
                    // outer Catch.
                    for (var iteration = album.Iteration - 1; iteration >= 0; iteration--)
                    {
                        toLoadAlbumsTask.Add(_loadAlbumCommand.Execute(album.Id, iteration, useRepeatableAlbumDifficulty: true));
                    }
                }

                var additionalAlbums = await Task.WhenAll(toLoadAlbumsTask);
                validAlbums.AddRange(additionalAlbums.ToList());

                var tradableAlbumInfo = validAlbums.GroupBy(album => album.Id)
                    .Select(ag =>
                    {
                        // Count is the summed copies minus the iterations holding any, plus one.
                        // For example, counts 3 and 2 give 5 - 2 + 1 = 4, while counts 1 and 0
                        // give 1, which the filter drops.
                        var cards = ag.SelectMany(a => a.Cards)
                            .GroupBy(c => c.Id)
                            .Select(cg => cg.FirstOrDefault() is { } template
                                ? new CardState(
                                    template.Config,
                                    cg.Sum(s => s.Count) - cg.Count(c => c.Count > 0) + 1,
                                    template.IsNew,
                                    template.ShinyVersionInfo,
                                    template.ExternalCardType)
                                : default)
                            .Where(c => c.Count > 1 && c.Config.IsTradable)
                            .Select(aggregatedCard =>
                                new TradableCardInfo(aggregatedCard.Id, aggregatedCard.Count))
                            .ToList();

                        // The current-iteration state comes first in each group because it was
                        // added before the earlier iterations, so the name comes from it.
                        var album = ag.FirstOrDefault(album => album.Id == ag.Key);
                        return album == null
                            ? new TradableAlbumInfo(ag.Key)
                            : new TradableAlbumInfo(album.Id, album.Config.Name, cards);
                    });

                return tradableAlbumInfo.ToArray();
            }
            
            // With no cards info, each id becomes an info built from the id alone, and no albums
            // are loaded.
            return response.albumsWithTradables.Select(a => new TradableAlbumInfo(a)).ToArray();
        }

        private async Task<AlbumState> LoadAlbumState(int albumId)
        {
            AlbumState albumState = null;
            try
            {
                // Exceptions are logged and yield null, which the caller filters out.
                albumState = await _loadAlbumCommand.Execute(albumId, repeatableAlbumDifficulty: -1, useRepeatableAlbumDifficulty: true);
            }
            catch (Exception e)
            {
                Log.Error(
                    $"Can't load album state with album id: {albumId}. Exception: {e}");
            }

            return albumState;
        }
    }
}
