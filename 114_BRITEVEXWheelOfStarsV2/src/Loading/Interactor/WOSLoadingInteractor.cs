/*
 * Runs the loading steps for the wheel game. These are the static asset bundle, the preview or
 * recovery state from the service, the collection's dynamic assets and the card albums. Each step
 * returns a Task<bool> that is false when the stop token was cancelled after an await, or when the
 * step declines its input. It is true once its results are written to the storage mutators.
 * Service responses go through model builders before storage, and dynamic assets are sorted by
 * name prefix into a manifest. The interactor holds no mutable state of its own, so the steps meet
 * only in the storages they write.
 */
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotoCardsV2.API.Card;
using BRITEVEX.WheelOfStarsV2.Common.Config;
using BRITEVEX.WheelOfStarsV2.Common.Interactor;
using BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Service;
using BRITEVEX.WheelOfStarsV2.Common.Storage;

namespace BRITEVEX.WheelOfStarsV2.Loading.Interactor
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Threading;
    using System.Collections.Generic;

    internal class WOSLoadingInteractor : IWOSLoadingInteractor
    {
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IWosService _wosService;
        private readonly IGameStateStorageMutator _stateStorageMutator;
        private readonly IWheelStorageMutator _wheelStorageMutator;
        private readonly IGameStateModelBuilder _gameStateModelBuilder;
        private readonly IWheelsModelBuilder _wheelsModelBuilder;
        private readonly IDynamicAssetsService _assetsService;
        private readonly IWOSConfigProvider _wosConfigProvider;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IExternalCardViewManager _externalCardViewManager;
        private readonly ISpinResultModelBuilder _spinResultModelBuilder;
        private readonly IFinalRewardStorageMutator _finalRewardStorageMutator;

        public WOSLoadingInteractor(
            IRemoteAssetsHandler assetsHandler,
            IGameStateStorageMutator stateStorageMutator,
            IWheelStorageMutator wheelStorageMutator,
            IGameStateModelBuilder gameStateModelBuilder,
            IWheelsModelBuilder wheelsModelBuilder,
            IDynamicAssetsService dynamicAssetsService,
            IWOSConfigProvider wosConfigProvider,
            IWosService wosService,
            GenericCommandProxy commandProxy,
            IExternalCardViewManager externalCardViewManager,
            ISpinResultModelBuilder spinResultModelBuilder,
            IFinalRewardStorageMutator finalRewardStorageMutator
        )
        {
            _assetsHandler = assetsHandler;
            _wosService = wosService;
            _stateStorageMutator = stateStorageMutator;
            _wheelStorageMutator = wheelStorageMutator;
            _gameStateModelBuilder = gameStateModelBuilder;
            _wheelsModelBuilder = wheelsModelBuilder;
            _assetsService = dynamicAssetsService;
            _wosConfigProvider = wosConfigProvider;
            _commandProxy = commandProxy;
            _externalCardViewManager = externalCardViewManager;
            _spinResultModelBuilder = spinResultModelBuilder;
            _finalRewardStorageMutator = finalRewardStorageMutator;
        }

        /// <summary>
        /// Requests the bundle by its fixed name and waits up to the configured timeout. The
        /// boolean result comes straight from the assets handler.
        /// </summary>
        public Task<bool> LoadStaticAssets(CancellationToken stopToken)
        {
            return _assetsHandler.RequestAndWait("wheel_of_stars_v2", stopToken, _wosConfigProvider.AssetsLoadingTimeout);
        }

        /// <summary>
        /// Cancellation is checked only after the fetch. A cancel during the await lets the request
        /// finish but skips every storage write.
        /// </summary>
        public async Task<bool> LoadGameState(int collectionId, CancellationToken stopToken)
        {
            var preview = await _wosService.GetPreview(collectionId);

            if (stopToken.IsCancellationRequested) return false;

            // Game state is stored before the wheels are built, so if the wheel builder throws,
            // the game state stays stored and the task faults.
            var gameState = _gameStateModelBuilder.Build(preview);
            _stateStorageMutator.UpdateGameStateStorage(gameState);

            var wheelModels = _wheelsModelBuilder.Build(preview.wheels);
            _wheelStorageMutator.UpdateWheels(wheelModels);

            return true;
        }

        public async Task<bool> LoadRecoveryState(int collectionId, CancellationToken stopToken)
        {
            var spin = await _wosService.GetRecoveryState(collectionId);

            if (stopToken.IsCancellationRequested) return false;

            // A finished game with no extra final rewards returns false before anything is stored.
            // The finished flag then stays as it was, and the whole load reports failure.
            if (spin.gameFinished && !spin.finalRewards.extraRewards.Any()) return false; 
            
            _stateStorageMutator.UpdateGameFinished(spin.gameFinished);

            var spinResult = _spinResultModelBuilder.Build(spin);

            // An unfinished game stores the previous and next wheel as a two-entry wheel list. A
            // finished game stores only the final rewards and leaves the wheels untouched.
            if (!spin.gameFinished)
            {
                _wheelStorageMutator.UpdateWheels(new List<WheelModel> { spinResult.PreviousWheel, spinResult.NextWheel });
            }
            else
            {
                _finalRewardStorageMutator.UpdateRewardsModel(spinResult.FinalRewards);
            }
                
            return true;
        }

        /// <summary>
        /// Refreshes the cache for the collection's single asset id, then fetches every entry name
        /// under it as a string. The fetches run in parallel.
        /// </summary>
        public async Task<bool> LoadDynamicAssets(int collectionId, CancellationToken stopToken)
        {
            var assetId = _wosConfigProvider.GetAssetId(collectionId);
            var assetKeys = new[] { assetId };

            await _assetsService.UpdateAssetsCache(assetKeys);

            if (stopToken.IsCancellationRequested) return false;

            var assetNames = _assetsService.GetAssetNames(assetKeys);
            // Each task is paired with its asset name so results can be matched back after all of
            // them finish.
            var loadingUrlTasks = new List<KeyValuePair<string, Task<string>>>();

            foreach (var assetName in assetNames)
            {
                var loadingUrlTask = _assetsService.GetAssetWithCache<string>(assetKeys, assetName, stopToken);
                var taskPair = new KeyValuePair<string, Task<string>>(assetName, loadingUrlTask);
                loadingUrlTasks.Add(taskPair);
            }

            // WhenAll faults if any fetch faults, so the manifest is built only when every fetch
            // succeeded. The Result reads below then do not block.
            await Task.WhenAll(loadingUrlTasks.Select(x => x.Value));

            if (stopToken.IsCancellationRequested) return false;

            var assetsManifestModel = new AssetsManifestModel();
            
            // Prefixes are tested in this order with ordinal, case-sensitive comparison. Names
            // matching no prefix and not the tutorial name are ignored. For example,
            // "inner_wheel_reward_x1" is added to the inner list with key "x1".
            foreach (var loadingUrlTask in loadingUrlTasks)
            {
                var assetName = loadingUrlTask.Key;
                if (assetName.StartsWith("inner_wheel_reward_", StringComparison.Ordinal))
                {
                    string assetKey = GetAssetKey(assetName, "inner_wheel_reward_");
                    assetsManifestModel.InnerWheelRewardAssetManifestModels.Add(new AssetsManifestModel.RewardAssetManifestModel
                    {
                        AssetKey = assetKey,
                        RewardUrl = loadingUrlTask.Value.Result
                    });
                }
                else if (assetName.StartsWith("outer_wheel_reward_", StringComparison.Ordinal))
                {
                    string assetKey = GetAssetKey(assetName, "outer_wheel_reward_");
                    assetsManifestModel.OuterWheelRewardAssetManifestModels.Add(new AssetsManifestModel.RewardAssetManifestModel
                    {
                        AssetKey = assetKey,
                        RewardUrl = loadingUrlTask.Value.Result
                    });
                }
                else if (assetName.StartsWith("win_reward_", StringComparison.Ordinal))
                {
                    string assetKey = GetAssetKey(assetName, "win_reward_");
                    assetsManifestModel.WinningScreenAssetManifestModel.Add(new AssetsManifestModel.RewardAssetManifestModel
                    {
                        AssetKey = assetKey,
                        RewardUrl = loadingUrlTask.Value.Result
                    });
                }
                else if (assetName == "cards_selection_info_video")
                {
                    assetsManifestModel.TutorialVideoUrl = loadingUrlTask.Value.Result;
                }
            }
            
            // The manifest is stored only once fully filled. On cancellation nothing is stored.
            _stateStorageMutator.UpdateAssetsManifest(assetsManifestModel);
            
            return true;
        }

        /// <summary>
        /// Asks the cards module, through the generic command proxy, for the collection's album
        /// ids. It then initializes the external card view with those ids, and that result is this
        /// step's result.
        /// </summary>
        public async Task<bool> InitializeSlotoCards(int collectionId, CancellationToken stopToken)
        {
            int[] loadedScratchCardAlbums = await _commandProxy.Execute<int[], int>(
                "BRITEVEX.SlotoCardsV2",
                "GetAlbumsByCollectionCommand",
                collectionId);

            if (stopToken.IsCancellationRequested) return false;

            return await _externalCardViewManager.Initialize(loadedScratchCardAlbums);
        }

        /// <summary>
        /// Returns the text after the last occurrence of prefix. For example, "win_reward_a" with
        /// "win_reward_" gives "a". Callers test StartsWith first, so the prefix is always found.
        /// </summary>
        private static string GetAssetKey(string value, string prefix)
        {
            return value.Substring(value.LastIndexOf(prefix) + prefix.Length);
        }
    }
}
