/*
 * Every API call goes through Call or Succeeds, which turn any exception other than cancellation
 * into a logged warning and a null or false; models are then built from what came back. Several
 * calls also push values into shared state. Hints counts go to the hints storage, found item ids
 * to the settings, the story's asset id to the info storage, and round-end progress into the
 * injected story model. The round model is reloaded only when none is held or forceUpdate is set.
 * Story info is reloaded whenever the held one is empty or was cleared by RefreshStoryModel.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.HiddenObject.Api;
using BRITEVEX.HiddenObject.Api.Dto;
using BRITEVEX.HiddenObject.Common;
using BRITEVEX.HiddenObject.Model;
using BRITEVEX.HiddenObject.Model.Builder;
using BRITEVEX.HiddenObject.Storage;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCards.API.Service;
using XLog;

namespace BRITEVEX.HiddenObject.Service
{
    /// <summary>
    /// The hidden-object feature over its server calls: the feature's time, the machine's items, the story (with the
    /// rewards of its bundles and card packs), the running round and its actions. A failed call gives an empty model,
    /// an unsuccessful result or false, never an exception. The round and the story's info are kept until asked anew.
    /// </summary>
    public class HiddenObjectService : IHiddenObjectService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(HiddenObjectService));

        private readonly IHiddenObjectApi _api;
        private readonly IHiddenObjectFeatureModel _featureModel;
        private readonly HiddenObjectStoryModel _storyModel;
        private readonly HiddenObjectStoryModelBuilder _storyModelBuilder;
        private readonly HiddenObjectStoryRewardModelBuilder _storyRewardModelBuilder;
        private readonly HiddenObjectRoundEndModelBuilder _roundEndModelBuilder;
        private readonly HiddenObjectSettings _settings;
        private readonly IHiddenObjectHintsStorage _hintsStorage;
        private readonly IHiddenObjectInfoStorage _infoStorage;
        private readonly IBundlesService _bundlesService;
        private readonly ICollectiblesService _collectiblesService;

        /// <summary>
        /// Replaced, not updated, on a reload, so a caller holding the earlier instance keeps
        /// seeing that one.
        /// </summary>
        private HiddenObjectRoundModel _roundModel;
        private HiddenObjectStoryInfoModel _storyInfo;

        public HiddenObjectService(IHiddenObjectApi api, IHiddenObjectFeatureModel featureModel,
            HiddenObjectStoryModel storyModel, HiddenObjectStoryModelBuilder storyModelBuilder,
            HiddenObjectStoryRewardModelBuilder storyRewardModelBuilder, HiddenObjectRoundEndModelBuilder roundEndModelBuilder,
            HiddenObjectSettings settings, IHiddenObjectHintsStorage hintsStorage, IHiddenObjectInfoStorage infoStorage,
            IBundlesService bundlesService, ICollectiblesService collectiblesService)
        {
            _api = api;
            _featureModel = featureModel;
            _storyModel = storyModel;
            _storyModelBuilder = storyModelBuilder;
            _storyRewardModelBuilder = storyRewardModelBuilder;
            _roundEndModelBuilder = roundEndModelBuilder;
            _settings = settings;
            _hintsStorage = hintsStorage;
            _infoStorage = infoStorage;
            _bundlesService = bundlesService;
            _collectiblesService = collectiblesService;
        }

        public async Task<IHiddenObjectFeatureModel> GetFeatureModel()
        {
            var state = await Call(_api.LoadFeatureState);
            // A null state from a failed call or a disabled feature both give zero time left;
            // otherwise the server's milliseconds are used, e.g. 90000 gives 1.5 minutes. The same
            // injected model instance is updated and returned each time.
            _featureModel.TimeLeft = state != null && state.enabled ? TimeSpan.FromMilliseconds(state.timeLeft) : TimeSpan.Zero;
            return _featureModel;
        }

        public async Task<HiddenObjectMachineProgressModel> GetMachineProgress()
        {
            var model = new HiddenObjectMachineProgressModel(await Call(_api.LoadMachineProgress));
            // When the model is empty, the settings and the hints storage keep their previous
            // values.
            if (!model.IsEmpty)
            {
                // Only the ids of items flagged as found are passed on.
                _settings.UpdateFoundItems(model.ToCollectItems.Where(i => i.IsFound).Select(i => i.Id).ToArray());
                _hintsStorage.SetHintsCount(model.Hints);
            }

            return model;
        }

        public async Task<bool> RefreshStoryModel()
        {
            // Cleared before loading, so the next GetStoryInfo reloads even if the story load
            // below fails.
            _storyInfo = null;
            var story = await Call(_api.LoadStory);
            if (story == null)
                return false;

            // A missing bundle list counts as none, and duplicates are dropped before the request,
            // e.g. [a, a, b] asks for [a, b]; an empty list skips the bundles service entirely.
            var bundleIds = (story.rewardBundles ?? new string[0]).Distinct().ToArray();
            var bundles = bundleIds.Length == 0 ? new BundleModel[0] : await _bundlesService.GetBundlesListWithCache(bundleIds);
            // Card packages are taken from the bundles' filtered SKU units with SkuId "43". Each
            // such unit's Data must be a SkuDataSlotoCardModel or the cast throws, and since this
            // runs outside Call, that exception reaches the caller.
            var packageIds = bundles
                .SelectMany(bundle => bundle.FilteredSkuUnits.Where(unit => unit.SkuId == "43"))
                .Select(unit => ((SkuDataSlotoCardModel)unit.Data).PackageId)
                .ToArray();
            var packages = packageIds.Length == 0 ? AllPackagesInfoModel.Empty : await _collectiblesService.GetPackagesInfo(packageIds);
            _storyModelBuilder.UpdateModel(story, _storyRewardModelBuilder.Build(packages, bundles));
            return true;
        }

        public async Task<HiddenObjectRoundModel> GetRoundModel(bool forceUpdate = false)
        {
            if (_roundModel == null || forceUpdate)
            {
                // A failed load passes null to the round model's constructor. The result is cached
                // all the same and returned until a forced update.
                _roundModel = new HiddenObjectRoundModel(await Call(_api.GetMinigameState));
                _hintsStorage.SetHintsCount((int)_roundModel.HintsCount);
            }

            return _roundModel;
        }

        public Task<bool> StartRound() => Succeeds(_api.StartRound);

        public async Task<IHiddenObjectItemFoundResult> AcknowledgeItemFound(string id, int attempts, bool hintUsed)
        {
            // A failed call gives the unsuccessful result. A find lacking either the round or the
            // story result is a regular find. With both, the round ends and the story model is
            // updated through BuildRoundEnd.
            var result = await Call(() => _api.FindItem(id, attempts, hintUsed));
            if (result == null)
                return new HiddenObjectUnsuccessfullItemFoundResult();
            // The round's result comes with the find that ends the round.
            if (result.roundResult == null || result.storyResult == null)
                return new HiddenObjectRegularItemFoundResult();
            return new HiddenObjectLastItemFoundResult(BuildRoundEnd(result));
        }

        public async Task<IHiddenObjectGameFinishResult> FinishGame()
        {
            var result = await Call(_api.FinishGame);
            // A null result short-circuits the first test; a missing round or story result also
            // gives the unsuccessful result.
            if (result?.roundResult == null || result.storyResult == null)
                return new HiddenObjectGameFinishUnsuccessfullResult();
            return new HiddenObjectGameFinishRegularResult(BuildRoundEnd(result));
        }

        public Task<bool> UseHint() => Succeeds(_api.UseHint);

        public async Task<HiddenObjectStoryInfoModel> GetStoryInfo()
        {
            // An empty info is never reused: each call reloads until a non-empty one arrives, and
            // the asset id is stored after every reload.
            if (_storyInfo == null || _storyInfo.IsEmpty)
            {
                _storyInfo = new HiddenObjectStoryInfoModel(await Call(_api.LoadStoryInfo));
                _infoStorage.SetAssetId(_storyInfo.StoryAssetId);
            }

            return _storyInfo;
        }

        public async Task<HiddenObjectPauseModel> PauseGame()
        {
            var pause = await Call(_api.PauseGame);
            return pause == null ? new HiddenObjectPauseModel() : new HiddenObjectPauseModel(pause);
        }

        public Task<bool> UseBooster() => Succeeds(_api.UseBooster);

        public Task<bool> PauseMinigame() => Succeeds(_api.PauseMinigame);

        public async Task<HiddenObjectUnpauseModel> UnpauseMinigame()
        {
            var unpause = await Call(_api.UnpauseMinigame);
            if (unpause == null)
                return new HiddenObjectUnpauseModel();
            _hintsStorage.SetHintsCount(unpause.hints);
            return new HiddenObjectUnpauseModel(unpause);
        }

        /// <summary>The round's end with the story's progress; the story keeps its id and the reward it was loaded with.</summary>
        private HiddenObjectRoundEndModel BuildRoundEnd(HiddenObjectGameResultDto result)
        {
            // Progress flows both ways: the round end gets the story's id and stored reward, and
            // the story model takes back its counts. For example, a round end reporting 12 of 40
            // items in cycle 3 sets ItemsFound 12, ItemsTotal 40 and CycleNumber 3 on the story
            // model.
            var roundEnd = _roundEndModelBuilder.Build(result, _storyModel.Reward);
            roundEnd.Story.StoryId = _storyModel.StoryId;
            _storyModel.ItemsFound = roundEnd.Story.ItemsFound;
            _storyModel.ItemsTotal = roundEnd.Story.ItemsTotal;
            _storyModel.CycleNumber = roundEnd.Story.CycleNumber;
            return roundEnd;
        }

        /// <summary>
        /// OperationCanceledException, and with it TaskCanceledException, is rethrown so
        /// cancellation still reaches the caller. Any other exception is logged by message and
        /// gives null, which is why T must be a reference type.
        /// </summary>
        private static async Task<T> Call<T>(Func<Task<T>> call) where T : class
        {
            try
            {
                return await call();
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Warn($"Hidden object call failed: {e.Message}");
                return null;
            }
        }

        /// <summary>
        /// Same rules as Call, for calls without a value: true when the call completes, false after
        /// a logged failure.
        /// </summary>
        private static async Task<bool> Succeeds(Func<Task> call)
        {
            try
            {
                await call();
                return true;
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Warn($"Hidden object call failed: {e.Message}");
                return false;
            }
        }
    }
}
