/*
 * Loads Starter Kit data: static assets by tag, user milestone progress from the milestone
 * service, text assets for the image names in config, and the collectible rewards behind milestone
 * packages. Progress is built into a user-state model, which is stored and then decides which
 * asset ids and package ids are requested. The regular and recompletion paths share
 * GetUserProgressFromMilestoneService and LoadAndSaveAssets. Loaders report missing progress,
 * incomplete asset sets or detected cancellation as false rather than throwing, so callers can
 * stop.
 */
namespace BRITEVEX.SlotoCardsV2.StarterKit.Interactor
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Album.Common.Interactor;
    using Album.Common.Storage;
    using API.Gallery;
    using Command;
    using DynamicAssets.API;
    using Model.ModelBuilders;
    using RemoteResourcesExtensions.Assets;
    using Segmentation.API;
    using Service;
    using Storage;

    internal class StarterKitLoadingInteractor : IStarterKitLoadingInteractor
    {
        private readonly IStarterKitConfig _config;
        private readonly IStarterKitMilestonesProgressStateStorageMutator _stateStorageMutator;
        private readonly IStarterKitDynamicAssetsStorageMutator _assetsStorage;
        private readonly IStarterKitUserStateStorage _stateStorage;
        private readonly IAlbumsStorage _albumsStorage;
        private readonly ICollectionInfo _collectionInfo;
        private readonly IAlbumRewardProvider _albumRewardProvider;
        private readonly IGalleryContext _galleryContext;
        private readonly IMilestoneService _milestoneService;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IFeatureProvider _featureProvider;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IUserMilestoneProgressModelBuilder _milestoneProgressModelBuilder;
        private readonly IStarterKitUserStateRecompletionModelBuilder _recompletionModelBuilder;
        private readonly IStarterKitCollectiblesRewardsModelBuilder _starterKitCollectiblesRewardsModelBuilder;
        private readonly IStarterKitCollectiblesRewardsStorageMutator _collectiblesRewardsStorageMutator;
        private readonly IGetStarterKitRewardsCommand _getStarterKitRewardsCommand;

        public StarterKitLoadingInteractor(IStarterKitMilestonesProgressStateStorageMutator stateStorageMutator,
            IStarterKitDynamicAssetsStorageMutator assetsStorage,
            IMilestoneService milestoneService,
            IUserMilestoneProgressModelBuilder milestoneProgressModelBuilder,
            IStarterKitConfig config,
            IDynamicAssetsService dynamicAssetsService,
            IFeatureProvider featureProvider,
            IAlbumsStorage albumsStorage,
            ICollectionInfo collectionInfo,
            IAlbumRewardProvider albumRewardProvider,
            IStarterKitUserStateRecompletionModelBuilder recompletionModelBuilder,
            IGetStarterKitRewardsCommand getStarterKitRewardsCommand,
            IStarterKitCollectiblesRewardsModelBuilder starterKitCollectiblesRewardsModelBuilder,
            IStarterKitCollectiblesRewardsStorageMutator collectiblesRewardsStorageMutator,
            IStarterKitUserStateStorage stateStorage,
            IGalleryContext galleryContext,
            IRemoteAssetsHandler assetsHandler)
        {
            _stateStorageMutator = stateStorageMutator;
            _milestoneService = milestoneService;
            _milestoneProgressModelBuilder = milestoneProgressModelBuilder;
            _assetsStorage = assetsStorage;
            _config = config;
            _dynamicAssetsService = dynamicAssetsService;
            _featureProvider = featureProvider;
            _albumsStorage = albumsStorage;
            _collectionInfo = collectionInfo;
            _albumRewardProvider = albumRewardProvider;
            _recompletionModelBuilder = recompletionModelBuilder;
            _getStarterKitRewardsCommand = getStarterKitRewardsCommand;
            _starterKitCollectiblesRewardsModelBuilder = starterKitCollectiblesRewardsModelBuilder;
            _collectiblesRewardsStorageMutator = collectiblesRewardsStorageMutator;
            _stateStorage = stateStorage;
            _galleryContext = galleryContext;
            _assetsHandler = assetsHandler;
        }

        /// <summary>
        /// Read on every access, so a feature change shows on the next read.
        /// </summary>
        public bool IsClansAlbumMilestoneSetCompletionEnabled =>
            _featureProvider.IsFeatureIdEnabled(GameFeatureString.ClansAlbumMilestoneSetCompletion);

        public bool IsArchive => _galleryContext.Source == GalleryOpenSource.Archive;

        /// <summary>
        /// True only when there is a current album, either recompletion feature is on, and the
        /// iteration is above zero; for example iteration 0 gives false even with both features on.
        /// </summary>
        public bool IsRecompletion => _albumsStorage.CurrentAlbum != null && IsRecompletionFeatureEnabled() && CompletionCount > 0;

        /// <summary>
        /// A missing album counts as zero completions.
        /// </summary>
        private int CompletionCount => _albumsStorage.CurrentAlbum?.Iteration ?? 0;

        public async Task<bool> LoadStaticAssets(CancellationToken token)
        {
            // Fails both when the tagged assets can't be loaded and when the token was cancelled
            // while waiting, even if the request itself succeeded.
            if (!await _assetsHandler.RequestAndWait(_config.StarterKitAssetsTag, token) || token.IsCancellationRequested)
            {
                return false;
            }

            return true;
        }

        public async Task<bool> LoadRegularDynamicAssetsAndProgress(CancellationToken token)
        {
            // A null state means the milestone service returned no progress; then nothing is
            // loaded or stored.
            var state = await GetUserProgressFromMilestoneService(token);

            if (state == null)
            {
                return false;
            }

            // One asset id per milestone, and each is loaded with the same list of milestone image
            // names.
            var ids = state.StarterKitMilestones.Select(ml => ml.AssetId).ToArray();
            var names = _config.MilestoneAssetImageNames.ToArray();

            if (!await LoadAndSaveAssets(ids, names, token))
            {
                return false;
            }

            // The state is stored only after all milestone assets loaded. It must come before
            // LoadCommonDynamicAssets, which takes its asset id from the user-state storage, not
            // from this state.
            _stateStorageMutator.UpdateStorage(state);

            if (!await LoadCommonDynamicAssets(token))
            {
                return false;
            }

            // Its result is ignored; the cancellation check below decides what this method
            // returns.
            await LoadCollectiblesRewards(state, token);

            return !token.IsCancellationRequested;
        }

        public async Task<bool> LoadCommonDynamicAssets(CancellationToken token)
        {
            // Relies on the user state already being in storage.
            var id = _stateStorage.StarterKitUserState.AssetId;
            var names = _config.CommonAssetsImagesNames.ToArray();

            if (!await LoadAndSaveAssets(new[] { id }, names, token))
            {
                return false;
            }

            return true;
        }

        public async Task<bool> LoadRecompletionDynamicAssetsAndProgress(CancellationToken token)
        {
            var state = await GetUserProgressFromMilestoneService(token);

            if (state == null)
            {
                return false;
            }

            // For recompletion only the final prize asset is loaded, under the state's own asset
            // id.
            if (!await LoadAndSaveAssets(new[] { state.AssetId }, new[] { _config.RecompletionFinalPrizeAssetIName }, token))
            {
                return false;
            }

            // Set counts come from the album state for the album and iteration in collection info;
            // for example 10 sets with 4 finished build a model with 4 completed out of 10.
            var currentAlbumState = _albumsStorage.GetAlbumState(_collectionInfo.AlbumId, _collectionInfo.IterationId);

            var counterTotal = currentAlbumState.Sets.Count();
            var counterCompleted = currentAlbumState.Sets.Count(set => set.Finished);

            var recompletionModel = _recompletionModelBuilder.Build(counterCompleted, counterTotal, state.AssetId);

            _stateStorageMutator.UpdateStorage(recompletionModel);

            return true;
        }

        /// <summary>
        /// Returns Unit only so it can be awaited; its work is the storage updates.
        /// </summary>
        public async Task<Monosyne.Unit> LoadCollectiblesRewards(Model.Models.StarterKitUserStateModel state, CancellationToken token)
        {
            if (state == null)
            {
                return Monosyne.Unit.Nothing;
            }

            // Flattens every package id of every reward of every milestone into strings.
            // Duplicates are kept, and the query is lazy, so it runs once for Any and again for
            // ToArray.
            var allIds = state.StarterKitMilestones.SelectMany(m => m.Rewards.SelectMany(r => r.PackageIds.Select(p => p.ToString())));

            if (allIds.Any())
            {
                var response = await _getStarterKitRewardsCommand.Execute(allIds.ToArray(), token);

                // Rewards are built and stored only if not cancelled. The coin amount below is
                // stored either way, also when there are no package ids.
                if (!token.IsCancellationRequested)
                {
                    var rewards = _starterKitCollectiblesRewardsModelBuilder.Build(response, state.StarterKitMilestones);
                    _collectiblesRewardsStorageMutator.UpdateStorage(rewards);
                }
            }

            // The album shown, which is also set when no current album is.
            var albumAmount = _albumRewardProvider.GetAlbumCoinsReward(_collectionInfo.AlbumId);
            _collectiblesRewardsStorageMutator.UpdateCurrentRewardAmount(albumAmount);

            return Monosyne.Unit.Nothing;
        }

        private async Task<Model.Models.StarterKitUserStateModel> GetUserProgressFromMilestoneService(CancellationToken token)
        {
            // Null progress becomes a null state, which both callers treat as failure.
            var progressDto = await _milestoneService.GetMilestoneProgress(token);

            if (progressDto == null)
            {
                return null;
            }

            var state = _milestoneProgressModelBuilder.Build(progressDto);

            return state;
        }

        private Task<System.Collections.Generic.Dictionary<string, string>> LoadDynamicAssets(string assetId, string[] assetNames, CancellationToken token)
        {
            return _dynamicAssetsService
                .GetTextAssetsWithCache(assetId, assetNames, token);
        }

        private async Task<bool> LoadAndSaveAssets(string[] assetIds, string[] assetNames, CancellationToken token)
        {
            // All asset id requests start together, and Task.WhenAll keeps their order, so result
            // i belongs to assetIds[i].
            var allAssetsAsync = assetIds.Select(assetId => LoadDynamicAssets(assetId, assetNames, token));
            var allAssets = await Task.WhenAll(allAssetsAsync);
            var pairs = allAssets.Select((assets, i) => (assetId: assetIds[i], assets));

            foreach (var (assetId, assets) in pairs)
            {
                // A result whose entry count differs from the requested names fails the whole
                // load; for example 3 names asked and 2 returned gives false. Ids before the
                // failing one are already stored and later ones are not. With no asset ids the
                // method returns true without checking the token.
                if (assets.Count != assetNames.Length || token.IsCancellationRequested)
                {
                    return false;
                }

                // Keys and Values of the same dictionary enumerate in matching order, so each name
                // stays paired with its content.
                _assetsStorage.UpdateStorage(assetId, assets.Keys.ToArray(), assets.Values.ToArray());
            }

            return true;
        }

        private bool IsRecompletionFeatureEnabled()
        {
            return _featureProvider.IsFeatureIdEnabled(GameFeatureString.AlbumRecompletion) ||
                   _featureProvider.IsFeatureIdEnabled(GameFeatureString.AlbumRecompletionV2);
        }
    }
}
