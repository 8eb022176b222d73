/*
 * Loads the hero list from the server, caches it in the info storage and announces it through the
 * notifier, with single-hero lookups by hero or album id built on top. An async semaphore of one
 * serializes loads, so a second caller waits and, with useCache set, gets the list the first
 * caller stored. Dispose triggers a cancellation source that stops work at each checkpoint, and
 * loads then return null.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nito.AsyncEx;
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.HeroGameCore.Common.ModelBuilder;
using BRITEVEX.HeroGameCore.Common.Notifier;
using BRITEVEX.HeroGameCore.Common.Service;
using XLog;
using SF.Common;

namespace BRITEVEX.HeroGameCore.Info
{
    internal class HeroGameInfoLoader : IHeroGameInfoLoader
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("HeroGameInfoLoader");
        private readonly IHeroGameService _heroGameService;
        private readonly IHeroGameModelBuilder _heroGameModelBuilder;
        private readonly IHeroGameInfoStorageMutable _heroGameInfoStorage;
        private readonly IHeroGameNotifier _heroGameNotifier;
        private readonly AsyncSemaphore _loadSemaphore;

        private readonly System.Threading.CancellationTokenSource _disposeToken;

        public HeroGameInfoLoader(IHeroGameService heroGameService, IHeroGameModelBuilder heroGameModelBuilder,
            IHeroGameInfoStorageMutable heroGameInfoStorage, IHeroGameNotifier heroGameNotifier)
        {
            _heroGameService = heroGameService;
            _heroGameModelBuilder = heroGameModelBuilder;
            _heroGameInfoStorage = heroGameInfoStorage;
            _heroGameNotifier = heroGameNotifier;
            _loadSemaphore = new AsyncSemaphore(1);

            _disposeToken = new System.Threading.CancellationTokenSource();
        }

        public void Dispose()
        {
            _disposeToken.Cancel();
            _disposeToken.Dispose();
        }

        public Task<HeroGameInfo> LoadHeroGameInfo(int heroId, bool useCache)
        {
            if (heroId <= 0)
            {
                Log.Warn($"Worng heroId: {heroId}");
                return Task.FromResult<HeroGameInfo>(null);
            }

            if (_disposeToken.IsCancellationRequested)
                return Task.FromResult<HeroGameInfo>(null);

            // Runs the full list load, then picks the hero by id; the continuation is tied to the
            // dispose token.
            return LoadHeroGamesInfo(useCache).Then(x => GetHeroGameInfoByHeroId(x, heroId), _disposeToken.Token);
        }

        public Task<HeroGameInfo> LoadHeroGameInfoForAlbum(int albumId, bool useCache)
        {
            if (albumId <= 0)
            {
                Log.Warn($"Worng heroId: {albumId}");
                return Task.FromResult<HeroGameInfo>(null);
            }

            if (_disposeToken.IsCancellationRequested)
                return Task.FromResult<HeroGameInfo>(null);

            return LoadHeroGamesInfo(useCache).Then(x => GetHeroGameInfoByAlbumId(x, albumId), _disposeToken.Token);
        }

        public async Task<HeroGameInfo[]> LoadHeroGamesInfo(bool useCache)
        {
            try
            {
                await _loadSemaphore.WaitAsync();

                if (_disposeToken.IsCancellationRequested)
                    return null;

                // An empty array counts as cached too; when useCache is true, only null forces a
                // server request.
                if (useCache && _heroGameInfoStorage.HeroGamesInfo != null)
                {
                    return _heroGameInfoStorage.HeroGamesInfo;
                }

                var heroesDto = await _heroGameService.GetHeroes();

                // Checked again after the await, since Dispose may have run while the request was
                // in flight; in that case the storage is left untouched.
                if(_disposeToken.IsCancellationRequested)
                    return null;

                // A null response or hero list is passed on as null, and the builder turns that
                // into an empty array.
                _heroGameInfoStorage.HeroGamesInfo = _heroGameModelBuilder.BuildHeroesInfo(heroesDto?.Heroes);

                if(_disposeToken.IsCancellationRequested)
                    return null;

                // The storage is written before the notification, so anything reading it during
                // the notification sees the new list.
                _heroGameNotifier.NotifyHeroGamesStateUpdated(_heroGameInfoStorage.HeroGamesInfo);

                return _heroGameInfoStorage.HeroGamesInfo;
            }
            finally
            {
                // Runs on every exit path, including early null returns and a throwing request, so
                // the next waiting load can proceed.
                _loadSemaphore.Release();
            }
        }

        private static HeroGameInfo GetHeroGameInfoByHeroId(HeroGameInfo[] allHeroes, int heroId)
        {
            if (allHeroes == null || !allHeroes.Any())
            {
                return null;
            }

            // Returns null when no hero matches; with duplicate ids, the first one wins.
            return allHeroes.FirstOrDefault(x => x.Id == heroId);
        }

        private static HeroGameInfo GetHeroGameInfoByAlbumId(HeroGameInfo[] allHeroes, int albumId)
        {
            if (allHeroes == null || !allHeroes.Any())
            {
                return null;
            }

            return allHeroes.FirstOrDefault(x => x.AlbumId == albumId);
        }
    }
}
