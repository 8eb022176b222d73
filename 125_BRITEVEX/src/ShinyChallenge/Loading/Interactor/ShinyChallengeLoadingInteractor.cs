/*
 * Runs the separate loading steps for the challenge, each returning a Task<Unit> so the caller can
 * wait on them together. The steps are the static asset bundle, the challenge state from the
 * service, hero game info through the command proxy, and milestone progress together with each
 * milestone's dynamic assets. Every result is written into storage through the storage mutator.
 * After each awaited service call the stop token is checked, and if cancellation was requested the
 * step returns without writing anything. Milestone assets load in parallel across milestones, and
 * within a milestone across its reward assets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Logging.Interface;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.HeroGameCore.Api;
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.HeroGameCore.Api.Parameters;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.ShinyChallenge.Common.Interactor;
using BRITEVEX.ShinyChallenge.Common.Model;
using BRITEVEX.ShinyChallenge.Common.Service;
using BRITEVEX.ShinyChallenge.Common.Storage;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.ShinyChallenge.Common.Interactor.ModelBuilders;
using SF.Common;

namespace BRITEVEX.ShinyChallenge.Loading.Interactor
{
    internal class ShinyChallengeLoadingInteractor : IShinyChallengeLoadingInteractor
    {
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IShinyChallengeService _shinyChallengeService;
        private readonly IMilestoneService _milestoneService;
        private readonly IDynamicAssetsService _assetsService;
        private readonly IShinyChallengeStorageMutator _shinyChallengeStorageMutator;
        private readonly IShinyChallengeStateStorage _shinyChallengeStateStorage;
        private readonly IShinyChallengeErrorPopupAvailibilityProvider _errorPopupAvailibilityProvider;
        private readonly IShinyChallengeMilestonesUserStateModelBuilder _milestonesUserStateModelBuilder;
        private readonly GenericCommandProxy _commandProxy;

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("ShinyChallengeLoadingInteractor");

        public ShinyChallengeLoadingInteractor(IRemoteAssetsHandler assetsHandler,
            IShinyChallengeService shinyChallengeService,
            IShinyChallengeStorageMutator shinyChallengeStorageMutator,
            IShinyChallengeStateStorage shinyChallengeStateStorage,
            IShinyChallengeErrorPopupAvailibilityProvider errorPopupAvailibilityProvider,
            GenericCommandProxy commandProxy,
            IMilestoneService milestoneService,
            IShinyChallengeMilestonesUserStateModelBuilder milestonesUserStateModelBuilder,
            IDynamicAssetsService assetsService)
        {
            _assetsHandler = assetsHandler;
            _shinyChallengeService = shinyChallengeService;
            _shinyChallengeStorageMutator = shinyChallengeStorageMutator;
            _shinyChallengeStateStorage = shinyChallengeStateStorage;
            _errorPopupAvailibilityProvider = errorPopupAvailibilityProvider;
            _commandProxy = commandProxy;
            _milestoneService = milestoneService;
            _milestonesUserStateModelBuilder = milestonesUserStateModelBuilder;
            _assetsService = assetsService;
        }

        /// <summary>
        /// This is read from storage on every access, and it is the album used for both the
        /// challenge state and the milestone progress requests.
        /// </summary>
        public int AlbumId => _shinyChallengeStateStorage.ShinyAlbumId;

        public Task<Unit> LoadStaticAssets(CancellationToken stopToken)
        {
            // The handler reports success as a bool; false is turned into an exception so the
            // caller's failure path runs.
            return _assetsHandler.RequestAndWait("shiny_challenge", stopToken)
                .Then(x => x ? Unit.Nothing : throw new Exception("Assets didn't load"), stopToken);
        }

        public async Task<Unit> LoadShinyChallengeState(CancellationToken stopToken)
        {
            var stateModel = await _shinyChallengeService.GetShinyChallengeState(AlbumId);
            // The token is not passed to the service call, so the request still runs to the end,
            // and only its result is dropped.
            if (stopToken.IsCancellationRequested)
                return Unit.Nothing;

            Log.Info(
                $"Shiny Challenge loaded with cards: [{string.Join(",", stateModel.collectedCardIds)}]. Required amount: {stateModel.requiredAmount}");

            _shinyChallengeStorageMutator.UpdateShinyChallengeState(stateModel);

            return Unit.Nothing;
        }

        public Task<Unit> LoadHeroGameInfo(CancellationToken stopToken)
        {
            var criteria = new GetHeroGameInfoParameters(new GetHeroGameInfoParameters.AlbumCriteria(GetAlbumWithMinigame()), false);
            // The handler is invoked by name strings; when the result arrives, UpdateHeroGameInfo
            // stores it.
            return _commandProxy.Execute<HeroGameInfo, GetHeroGameInfoParameters>("BRITEVEX.HeroGameCore", "HeroGameGetHeroInfo", criteria)
                .Then(UpdateHeroGameInfo, stopToken);
        }

        public async Task<Unit> LoadMilestonesStateAndAssets(CancellationToken stopToken)
        {
            var milestonesUserState = await _milestoneService.GetMilestoneProgress(AlbumId);
            if (stopToken.IsCancellationRequested)
                return Unit.Nothing;

            // The milestones model is stored before its assets load, so it stays in storage even
            // if the asset step is cancelled or fails.
            var milestonesModel = _milestonesUserStateModelBuilder.Build(milestonesUserState);
            _shinyChallengeStorageMutator.UpdateMilestonesUserState(milestonesModel);
            await LoadMilestonesDynamicAssets(milestonesModel.ShinyChallengeMilestones, stopToken);
            Log.Info($"Shiny Challenge Milestone points {milestonesModel.Points}, max points {milestonesModel.MaxPoints}");
            return Unit.Nothing;
        }

        public bool IsErrorPopupsAvailable()
        {
            return _errorPopupAvailibilityProvider.IsErrorPopupsAvailable();
        }

        private void UpdateHeroGameInfo(HeroGameInfo heroGameInfo)
        {
            _shinyChallengeStorageMutator.UpdateHeroInfo(heroGameInfo);
        }

        /// <summary>
        /// When RegularAlbumId equals 14 the shiny album id is sent instead; any other regular id
        /// is sent as is.
        /// </summary>
        private int GetAlbumWithMinigame()
        {
            if (_shinyChallengeStateStorage.RegularAlbumId == 14)
                return _shinyChallengeStateStorage.ShinyAlbumId;

            return _shinyChallengeStateStorage.RegularAlbumId;
        }

        private async Task LoadMilestonesDynamicAssets(ShinyChallengeMilestoneModel[] milestones, CancellationToken stopToken)
        {
            // Slot i of the manifest is filled with milestone i's asset list, so order follows the
            // milestones array.
            var assets = new MilestoneAssetsManifestModel(milestones.Length);
            var tasks = new List<Task<List<MilestoneAssetsManifestModel.AssetUrl>>>();
            for (var i = 0; i < milestones.Length; i++)
            {
                tasks.Add(LoadMilestoneAssets(milestones[i], stopToken));
            }

            // If any milestone's load faults, this await throws and no manifest is stored.
            await Task.WhenAll(tasks);
            if (stopToken.IsCancellationRequested)
                return;

            for (var i = 0; i < tasks.Count; i++)
            {
                // Reading Result here does not block, because WhenAll has already finished every
                // task.
                assets.MilestoneAssets[i] = tasks[i].Result;
            }
            _shinyChallengeStorageMutator.UpdateMilestonesAssetsManifest(assets);
        }

        private async Task<List<MilestoneAssetsManifestModel.AssetUrl>> LoadMilestoneAssets(
            ShinyChallengeMilestoneModel milestone, CancellationToken stopToken)
        {
            // Every asset request for this milestone uses the same single asset id, whichever
            // reward triggered it.
            var assetId = new[] { milestone.AssetId };
            var tasks = new List<KeyValuePair<string, Task<string>>>();
            foreach (var reward in milestone.Rewards)
            {
                // Coin rewards (SkuId 0) need no assets. Each other reward adds two requests,
                // "header_reward" and "win_reward". For example, rewards with SkuIds [0, 7, 9]
                // give four requests, with each name requested twice for the same asset id.
                if (reward.SkuId == 0) continue;

                tasks.Add(LoadReward("header_reward"));
                tasks.Add(LoadReward("win_reward"));

                #region LoadReward
                // The local function captures assetId and stopToken and pairs each task with its
                // asset name for the result list.
                KeyValuePair<string, Task<string>> LoadReward(string assetName)
                {
                    var task = _assetsService.GetAssetWithCache<string>(assetId, assetName, stopToken);
                    return new KeyValuePair<string, Task<string>>(assetName, task);
                }
                #endregion
            }

            await Task.WhenAll(tasks.Select(pair => pair.Value));
            // Returns null on cancellation; the caller checks the same token and skips storing.
            if (stopToken.IsCancellationRequested)
                return null;

            // A missing asset is stored as an empty string; a milestone with only coin rewards
            // yields an empty list.
            var result = tasks
                .Select(pair => new MilestoneAssetsManifestModel.AssetUrl(pair.Key, pair.Value.Result ?? string.Empty))
                .ToList();
            return result;
        }
    }
}
