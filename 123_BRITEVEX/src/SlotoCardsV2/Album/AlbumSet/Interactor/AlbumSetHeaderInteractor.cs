    /*
     * Supplies the album-set header with data about the set currently held in IAlbumSetsStorage
     * and about its shiny counterpart. Regular-set values (progress, card counts, logo URLs, clan
     * and coin rewards) are read synchronously from the current set or from the collection's album
     * id. Shiny queries are async: each first resolves the shiny album paired with the
     * collection's album through GetShinyAlbumInfo, then maps the regular set id to its shiny set,
     * and returns null, false or 0 when any step finds nothing. The finished state of a shiny set
     * is read from the album storage at iteration 0.
     */
    using System.Linq;
    using System.Threading.Tasks;
    using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Storage;
    using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
    using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
    using BRITEVEX.SlotoCardsV2.Album.Album.Storage;
    using SF.Common;
    using BRITEVEX.SlotoCardsV2.Album.Shiny.Provider;
    using BRITEVEX.SlotoCardsV2.Common.Model.Config;

    namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Interactor
    {
        public class AlbumSetHeaderInteractor : IAlbumSetHeaderInteractor
        {
            private readonly ICollectionInfo _collectionInfo;
            private readonly IAlbumSetsStorage _setsStorage;
            private readonly IAlbumUrlResolver _urlResolver;
            private readonly ISetProgressCalculator _progressCalculator;
            private readonly IAlbumRewardProvider _albumRewardProvider;
            private readonly IShinyInfoProvider _shinyInfoProvider;
            private readonly IAlbumsStorage _albumsStorage;
            private readonly IShinableAlbumFlagProvider _shinableAlbumFlagProvider;
            private readonly ICollectionAlbumStorage _collectionAlbumStorage;

            public AlbumSetHeaderInteractor
            (
                ICollectionInfo collectionInfo,
                IAlbumSetsStorage setsStorage,
                IAlbumUrlResolver urlResolver,
                ISetProgressCalculator progressCalculator,
                IAlbumRewardProvider albumRewardProvider,
                IShinyInfoProvider shinyInfoProvider,
                IAlbumsStorage albumsStorage,
                IShinableAlbumFlagProvider shinableAlbumFlagProvider,
                ICollectionAlbumStorage collectionAlbumStorage
            )
            {
                _collectionInfo = collectionInfo;
                _setsStorage = setsStorage;
                _urlResolver = urlResolver;
                _progressCalculator = progressCalculator;
                _albumRewardProvider = albumRewardProvider;
                _shinyInfoProvider = shinyInfoProvider;
                _albumsStorage = albumsStorage;
                _shinableAlbumFlagProvider = shinableAlbumFlagProvider;
                _collectionAlbumStorage = collectionAlbumStorage;
            }

            /// <summary>
            /// Each of these properties reads CurrentSet.Value at call time, so results follow
            /// whichever set was last stored instead of being cached.
            /// </summary>
            public float CollectProgress
            {
                get
                {
                    return _progressCalculator.GetCollectProgress(CurrentSet.Value);
                }
            }

            public int CollectedCardsCount
            {
                get
                {
                    return _progressCalculator.GetCollectedCount(CurrentSet.Value);
                }
            }

            public int CardsCount
            {
                get
                {
                    return CurrentSet.Value.Cards.Count();
                }
            }

            public IReadOnlyProperty<BRITEVEX.SlotoCardsV2.Album.Common.Model.SetState> CurrentSet
            {
                get
                {
                    return _setsStorage.CurrentSet;
                }
            }

            public string LogoUrl
            {
                get
                {
                    return _urlResolver.GetAlbumSetTitleLogoUrl(CurrentSet.Value.Config);
                }
            }

            /// <summary>
            /// Derived from LogoUrl plus the set's Finished flag, so every read resolves the title
            /// logo URL again.
            /// </summary>
            public string BrandedSetLogoUrl
            {
                get
                {
                    return _urlResolver.GetBrandedSetLogoUrl(LogoUrl, CurrentSet.Value.Finished);
                }
            }

            public bool HasClanReward(int setId)
            {
                return _albumRewardProvider.HasClanPointsReward(_collectionInfo.AlbumId, setId);
            }

            public double GetClanPointsAmount(int setId)
            {
                return _albumRewardProvider.GetClanPointsReward(_collectionInfo.AlbumId, setId);
            }

            /// <summary>
            /// Looks up the reward with the shiny album's id and the regular set id, and returns 0
            /// when the collection's album has no shiny counterpart.
            /// </summary>
            public async Task<double> GetShinableCoinsRewardAmount(int setId)
            {
                var shinyAlbumInfo = await GetShinyAlbumInfo();
                if (shinyAlbumInfo != null)
                {
                    return _albumRewardProvider.GetSetCoinsReward(shinyAlbumInfo.ShinyAlbumId, setId);
                }
                return 0;
            }

            public double GetCoinsRewardAmount(int setId)
            {
                return _albumRewardProvider.GetSetCoinsReward(_collectionInfo.AlbumId, setId);
            }

            public async Task<bool> IsShinable(int setId)
            {
                var shinableSet = await GetShinableInfo(setId);
                return shinableSet != null;
            }

            /// <summary>
            /// Locked only when a mapped shiny set exists and its state is Locked, so an unmapped
            /// set reports false.
            /// </summary>
            public async Task<bool> IsShinableLocked(int setId)
            {
                var shinableSet = await GetShinableInfo(setId);
                return shinableSet != null && shinableSet.State == BRITEVEX.SlotoCardsV2.Album.Shiny.Model.ShinySetActivityState.Locked;
            }

            /// <summary>
            /// Counts the shiny sets still unfinished in every chapter up to the one before this
            /// set's chapter, as the number left to unlock it. Returns 0 when shiny is unavailable
            /// for the regular album, no shiny album exists, or the set has no shiny mapping.
            /// </summary>
            public async Task<int> GetShinableSetsCountToUnlock(int setId)
            {
                var regularAlbumId = _collectionAlbumStorage.RegularAlbumStorage.State.Value.Id;
                if (_shinableAlbumFlagProvider.IsShinableAvailableByRegularAlbumId(regularAlbumId))
                {
                    var shinyAlbumInfo = await GetShinyAlbumInfo();
                    if (shinyAlbumInfo != null)
                    {
                        shinyAlbumInfo.ShinySetsMap.TryGetByRegularId(setId, out var shinableSetInfo);
                        if (shinableSetInfo != null)
                        {
                            // Groups all of the album's shiny sets by ChapterId. Each chapter
                            // index from 0 up to the loop bound must have an entry, because the
                            // dictionary indexer throws KeyNotFoundException for a missing key.
                            var shinySetInfoGroup = shinyAlbumInfo.ShinySetsMap.Shiny.Values.GroupBy(v => v.ChapterId)
                                .ToDictionary(g => g.Key, g => g.ToList());
                            // Example: a set in chapter 3 gives a bound of 2, so chapters 0, 1 and
                            // 2 are counted. A set in chapter 0 would give -1, which is clamped to
                            // 0, so chapter 0 itself is counted.
                            var lastCompletedShinySetChapter = shinableSetInfo.ChapterId - 1 >= 0
                                ? shinableSetInfo.ChapterId - 1
                                : 0;
                            var totalCountToUnlock = 0;
                            for (var i = 0; i <= lastCompletedShinySetChapter; i++)
                            {
                                var currentUncompletedSetsCount = shinySetInfoGroup[i]
                                    .Count(c => !IsShinySetFinished(shinyAlbumInfo.ShinyAlbumId, c.ShinySetId));
                                totalCountToUnlock += currentUncompletedSetsCount;
                            }

                            return totalCountToUnlock;
                        }
                    }
                }

                return 0;
            }

            /// <summary>
            /// Returns the shiny set mapped to the regular set id. Returns null when the shinable
            /// flag is off for the current regular album, no shiny album info exists, or the id is
            /// unmapped; IsShinable and IsShinableLocked build on this result.
            /// </summary>
            public async Task<BRITEVEX.SlotoCardsV2.Album.Shiny.Model.ShinySetInfo> GetShinableInfo(int setId)
            {
                var regularAlbumId = _collectionAlbumStorage.RegularAlbumStorage.State.Value.Id;
                if (_shinableAlbumFlagProvider.IsShinableAvailableByRegularAlbumId(regularAlbumId))
                {
                    var shinyAlbumInfo = await GetShinyAlbumInfo();
                    if (shinyAlbumInfo != null)
                    {
                        shinyAlbumInfo.ShinySetsMap.TryGetByRegularId(setId, out var shinableSetInfo);
                        return shinableSetInfo;
                    }
                }

                return null;
            }

            /// <summary>
            /// Looks the set id up among the sets in the shiny album's config and returns its
            /// ExtraRewardImage. Null propagates when the shiny album, its config or the matching
            /// set is missing.
            /// </summary>
            public async Task<string> GetShinableExtraRewardImageUrl(int setId)
            {
                var shinyAlbumInfo = await GetShinyAlbumInfo();
                if (shinyAlbumInfo != null)
                {
                    var config = _albumsStorage.GetAlbumConfig(shinyAlbumInfo.ShinyAlbumId);
                    var setConfig = config?.Sets.FirstOrDefault(s => s.Id == setId);
                    return setConfig?.ExtraRewardImage;
                }
                return null;
            }

            /// <summary>
            /// Unlike GetShinableInfo, this skips the shinable availability flag and answers only
            /// from the shiny album map and the stored set state.
            /// </summary>
            public async Task<bool> IsShinableSetFinished(int setId)
            {
                var shinyAlbumInfo = await GetShinyAlbumInfo();
                if (shinyAlbumInfo != null)
                {
                    shinyAlbumInfo.ShinySetsMap.TryGetByRegularId(setId, out var shinableSetInfo);
                    if (shinableSetInfo != null)
                    {
                        return IsShinySetFinished(shinyAlbumInfo.ShinyAlbumId, shinableSetInfo.ShinySetId);
                    }
                }

                return false;
            }

            /// <summary>
            /// Null when the provider returns no shiny info or the collection's album id has no
            /// entry in AlbumsInfo.
            /// </summary>
            private async Task<BRITEVEX.SlotoCardsV2.Album.Shiny.Model.ShinyAlbumInfo> GetShinyAlbumInfo()
            {
                var shinyInfo = await _shinyInfoProvider.GetShinyInfo();
                if (shinyInfo != null)
                {
                    shinyInfo.AlbumsInfo.TryGetByRegularId(_collectionInfo.AlbumId, out var shinyAlbumInfo);
                    return shinyAlbumInfo;
                }

                return null;
            }

            /// <summary>
            /// Reads the shiny album state at iteration 0, and reports false when either the album
            /// state or the set within it is absent.
            /// </summary>
            private bool IsShinySetFinished(int shinyAlbumId, int shinySetId)
            {
                var shinyAlbumState = _albumsStorage.GetAlbumState(shinyAlbumId, 0);
                if (shinyAlbumState != null)
                {
                    var shinySetState = shinyAlbumState.Sets.FirstOrDefault(s => s.Id == shinySetId);
                    if (shinySetState != null)
                    {
                        return shinySetState.Finished;
                    }
                }

                return false;
            }
        }
    }
